/*
 * Tests of Button and TexturedButton, driven through GameTest. Each Input call is one update with
 * the mouse at a point, so a press or a release is a change between two calls. Render draws into a
 * white target, and single pixels are then read from the result.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RENMETIX.XNA;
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

			// The first update is the baseline that makes the next one a fresh press; Click comes
			// only on the release, and the last update shows it is not raised again.
			Input(20, 15);
			Input(20, 15, true);
			Assert.Equal(0, clicks);
			Input(20, 15);
			Input(20, 15);
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void DisabledButtonOrReleaseElsewhereRaisesNoClick()
		{
			Button button = new Button("OK", 10, 10, 100, 20);
			screen.AddControl(button);
			int clicks = 0;
			button.Click += delegate { clicks++; };

			// Pressed over the button, dragged off to x = 200 while held, then released there: no
			// click.
			Input(20, 15, true);
			Input(200, 15, true);
			Input(200, 15);
			// Once disabled, a whole press and release over the button counts for nothing either.
			button.Enabled = false;
			Click(20, 15);
			Assert.Equal(0, clicks);
		}

		[Fact]
		public void ButtonLooksPressedOnlyWhileHeldOverItAndDrawsWithoutText()
		{
			Button button = new Button("OK", 10, 10, 100, 20);
			screen.AddControl(button);

			// The top left pixel is the border's highlight while raised and its shadow while sunken.
			Input(20, 15);
			Assert.Equal(ColorPalette.ButtonHighlight, At(Render(button.Draw), 10, 10));
			Input(20, 15, true);
			Assert.Equal(ColorPalette.ButtonShadow, At(Render(button.Draw), 10, 10));
			// Moving off while held raises the button again, and moving back sinks it again
			// without a new press.
			Input(200, 15, true);
			Assert.Equal(ColorPalette.ButtonHighlight, At(Render(button.Draw), 10, 10));
			Input(20, 15, true);
			Assert.Equal(ColorPalette.ButtonShadow, At(Render(button.Draw), 10, 10));

			// A button built with no arguments must draw without throwing.
			Render(new Button().Draw);
		}

		[Fact]
		public void TexturedButtonDrawsItsMouseOverTextureWhileTheMouseIsOverIt()
		{
			using (Texture2D texture = TwoColours(fx.Game.GraphicsDevice))
			{
				// Normal frame: the red left half of TwoColours. Mouse-over frame: the green right
				// half.
				TexturedButton button = new TexturedButton(50, 50, 10, 10, new TextureFrame(texture, new Rectangle(0, 0, 10, 10)), new TextureFrame(texture, new Rectangle(10, 0, 10, 10)));
				screen.AddControl(button);

				// Before any input the mouse state is the default (0, 0), off the button.
				Assert.Equal(Color.Red, At(Render(button.Draw), 55, 55));
				Input(55, 55);
				Assert.Equal(Color.Lime, At(Render(button.Draw), 55, 55));
				Input(200, 200);
				Assert.Equal(Color.Red, At(Render(button.Draw), 55, 55));
			}
		}

		/* 20x10: the left half red, the right half green. */
		internal static Texture2D TwoColours(GraphicsDevice device)
		{
			// Pixels are row by row, so index i lies in column i % 20; columns 0 to 9 are red.
			Texture2D texture = new Texture2D(device, 20, 10);
			Color[] pixels = new Color[200];
			for (int i = 0; i < pixels.Length; i++)
				pixels[i] = i % 20 < 10 ? Color.Red : Color.Lime;
			texture.SetData(pixels);
			return texture;
		}
	}
}
