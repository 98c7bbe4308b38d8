/*
 * Tests of dragging forms by their title bar. They cover how far a form moves, how its children
 * follow, snapping to another form, and the limits of the screen or parent container.
 */
using Microsoft.Xna.Framework;
using RENMETIX.XNA.Controls;
using Xunit;

namespace Tests
{
	public class FormTests : GameTest
	{
		public FormTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void DraggingTheTitleBarMovesTheFormAndItsChildrenKeepingTheGrabPoint()
		{
			Form form = new Form("Drag", 100, 100, 200, 150);
			Button child = new Button("OK", 5, 5, 50, 20);
			form.AddControl(child);
			screen.AddControl(form);
			// The child's location is 20 pixels lower than the y it was given.
			Assert.Equal(new Vector2(5, 25), child.Location);

			// Grabbed 5 pixels below the form's top. Moving by (50, 40) puts the form at (150,
			// 140) and the child at that plus (5, 25).
			Input(130, 105);
			Input(130, 105, true);
			Input(180, 145, true);
			Assert.Equal(new Vector2(150, 140), form.Location);
			Assert.Equal(new Vector2(155, 165), child.LocationAbs);
			// After the release, moving the mouse no longer drags.
			Input(180, 145);
			Input(200, 160);
			Assert.Equal(new Vector2(150, 140), form.Location);
		}

		[Fact]
		public void DragSnapsToAnotherFormWithinTenPixelsAndStopsAtTheScreenEdges()
		{
			Form form = new Form("A", 100, 100, 200, 150);
			screen.AddControl(new Form("B", 400, 100, 200, 150));
			screen.AddControl(form);

			// Grabbed 10 pixels in, so at mouse x 205 the form's x is 195. Its right edge at 395
			// is 5 from B's 400, so it snaps to 200. At mouse x 200 the edge is 390, exactly 10
			// away, so it does not snap.
			Input(110, 105);
			Input(110, 105, true);
			Input(205, 105, true);
			Assert.Equal(new Vector2(200, 100), form.Location);
			Input(200, 105, true);
			Assert.Equal(new Vector2(190, 100), form.Location);
			// x = -60 is stopped at 0, and y = 595 is stopped at 330, where the 150-pixel form's
			// bottom meets 480.
			Input(-50, 105, true);
			Assert.Equal(new Vector2(0, 100), form.Location);
			Input(110, 600, true);
			Assert.Equal(new Vector2(100, 330), form.Location);
		}

		[Fact]
		public void DragStopsAtTheEdgesOfAContainerAwayFromTheScreenOrigin()
		{
			// The grab point (120, 115) is (10, 5) inside the form, whose absolute corner is (110,
			// 110). The limits are the panel's: 300 - 100 = 200 across and 200 - 50 = 150 down.
			Panel panel = new Panel(100, 100, 300, 200);
			Form form = new Form("A", 10, 10, 100, 50);
			panel.AddControl(form);
			screen.AddControl(panel);

			Input(120, 115);
			Input(120, 115, true);
			Input(0, 0, true);
			Assert.Equal(Vector2.Zero, form.Location);
			Input(700, 470, true);
			Assert.Equal(new Vector2(200, 150), form.Location);
		}
	}
}
