/*
 * Tests of Panel as a container: focus, key routing and detaching children. Also tests the mouse,
 * keyboard and resize events that a control raises.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RENMETIX.XNA;
using RENMETIX.XNA.Controls;
using Xunit;

namespace Tests
{
	public class ContainerTests : GameTest
	{
		public ContainerTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void ClickFocusesTheChildUnderItWhichThenTakesTheKeysUntilDetached()
		{
			Panel panel = new Panel(100, 100, 200, 200);
			TextBox first = new TextBox(0, 0, 100, 20);
			TextBox second = new TextBox(0, 30, 100, 20);
			panel.AddControl(first);
			panel.AddControl(second);
			screen.AddControl(panel);

			// Child positions are relative to the panel: (110, 140) is (10, 40) inside it, which
			// falls in second's box from y 30 to 50.
			Click(110, 140);
			Assert.True(panel.HasFocus(second));
			// Only the focused box takes the key.
			Type(110, 140, Keys.A);
			Assert.Equal(new[] { "", "a" }, new[] { first.Text, second.Text });

			// Once detached, second's absolute location is just its own (0, 30), and focus passes
			// to first.
			panel.RemoveControl(second);
			Assert.False(panel.HasFocus(second));
			Assert.Equal(new Vector2(0, 30), second.LocationAbs);
			Assert.True(panel.HasFocus(first));
			// Clear detaches first as well, so its absolute location drops back to (0, 0).
			panel.Clear();
			Assert.Equal(new Vector2(0, 0), first.LocationAbs);
		}

		[Fact]
		public void ControlRaisesMouseKeyboardAndResizeEvents()
		{
			Panel panel = new Panel(10, 10, 100, 100);
			screen.AddControl(panel);
			List<string> events = new List<string>();
			panel.MouseEnter += delegate { events.Add("enter"); };
			panel.MouseLeave += delegate { events.Add("leave"); };
			panel.MouseMove += delegate { events.Add("move"); };
			panel.KeyDown += (sender, e) => events.Add("down " + e.Key);
			panel.KeyUp += (sender, e) => events.Add("up " + e.Key);
			panel.Resize += (sender, e) => events.Add("resize " + e.NewSize.Width);

			// Outside the panel nothing is raised. The update that leaves raises leave and then a
			// move. An update at an unchanged position raises no move.
			Input(200, 200);
			Input(300, 300);
			Input(50, 50);
			Input(60, 50, false, Keys.A);
			Input(60, 50);
			Input(300, 300);
			// The resize event reports the new width.
			panel.Size = new Size(50, 60);
			Assert.Equal(new[] { "enter", "move", "move", "down A", "up A", "leave", "move", "resize 50" }, events);
		}
	}
}
