using Microsoft.Xna.Framework;
using RENMETIX.XNA.Controls;
using Xunit;

namespace Tests
{
	public class ButtonTests : GameTest
	{
		public ButtonTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void PressAndReleaseOverItRaisesClickOnce()
		{
			Button button = new Button("OK", 10, 10, 100, 20);
			screen.AddControl(button);
			int clicks = 0;
			button.Click += delegate { clicks++; };

			Input(20, 15);
			Input(20, 15, true);
			Assert.Equal(0, clicks);
			Input(20, 15);
			Input(20, 15);
			Assert.Equal(1, clicks);
		}
	}
}
