using Microsoft.Xna.Framework;
using RENMETIX.XNA.Controls;
using Xunit;

namespace Tests
{
	public class FormTests : GameTest
	{
		public FormTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void DraggingTheTitleBarMovesTheFormKeepingTheGrabPoint()
		{
			Form form = new Form("Drag", 100, 100, 200, 150);
			screen.AddControl(form);

			Input(130, 105);
			Input(130, 105, true);
			Input(180, 145, true);
			Assert.Equal(new Vector2(150, 140), form.Location);
			Input(180, 145);
			Input(200, 160);
			Assert.Equal(new Vector2(150, 140), form.Location);
		}
	}
}
