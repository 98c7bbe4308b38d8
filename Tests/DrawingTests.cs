/*
 * Tests of tinting, of the Primitives2D shapes and of TextureFrame. Each test checks single pixels
 * from Render; any pixel left undrawn stays the white the target was cleared to.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RENMETIX.XNA;
using Xunit;

namespace Tests
{
	public class DrawingTests : GameTest
	{
		public DrawingTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void ApplyTintScalesEachChannelByTheTintAndTruncates()
		{
			// The tint scales each channel by tint / 255 and truncates: 240 × 127 / 255 = 119.5
			// gives 119, 100 × 51 / 255 = 20, and 50 × 0 = 0.
			Color baseColor = new Color(240, 100, 50, 255);
			Assert.Equal(new Color(119, 20, 0, 255), ColorPalette.ApplyTint(baseColor, new Color(127, 51, 0, 255)));
			Assert.Equal(baseColor, ColorPalette.ApplyTint(baseColor, Color.White));
		}

		[Fact]
		public void Primitives2DFillsAndDrawsWhereAsked()
		{
			Color[] pixels = Render((spriteBatch, tint) =>
			{
				// Covers x 10 to 29 and y 10 to 19, so (30, 10) and (10, 20) stay white.
				Primitives2D.FillRectangle(spriteBatch, new Rectangle(10, 10, 20, 10), Color.Red);
				// Two pixels wide inside the edges: columns 100, 101, 118 and 119, rows 100, 101,
				// 118 and 119; (102, 110) is inside and white.
				Primitives2D.DrawRectangle(spriteBatch, new Rectangle(100, 100, 20, 20), Color.Blue, 2);
				// Drawn rightwards, three thick: rows 50 to 52, from x 200 to 239; (220, 53) and
				// (240, 50) stay white.
				Primitives2D.DrawLine(spriteBatch, new Vector2(200, 50), new Vector2(240, 50), Color.Lime, 3);
				// Drawn downwards at x 300, it fills column 299 and leaves column 300 white.
				Primitives2D.DrawLine(spriteBatch, 300, 10, 300, 40, Color.Black);
			});

			Assert.Equal(new[] { Color.Red, Color.Red, Color.White, Color.White }, new[] { At(pixels, 10, 10), At(pixels, 29, 19), At(pixels, 30, 10), At(pixels, 10, 20) });
			Assert.Equal(new[] { Color.Blue, Color.Blue, Color.White, Color.Blue, Color.Blue, Color.Blue }, new[] { At(pixels, 100, 110), At(pixels, 101, 110), At(pixels, 102, 110), At(pixels, 119, 110), At(pixels, 110, 100), At(pixels, 110, 119) });
			Assert.Equal(new[] { Color.Lime, Color.Lime, Color.Lime, Color.White, Color.White }, new[] { At(pixels, 200, 50), At(pixels, 239, 52), At(pixels, 220, 51), At(pixels, 220, 53), At(pixels, 240, 50) });
			Assert.Equal(new[] { Color.Black, Color.White }, new[] { At(pixels, 299, 25), At(pixels, 300, 25) });
		}

		[Fact]
		public void TextureFrameDrawsItsRectangleOfTheTexture()
		{
			using (Texture2D texture = ButtonTests.TwoColours(fx.Game.GraphicsDevice))
			{
				// The green right half, drawn at (100, 100), covers x and y from 100 to 109.
				TextureFrame frame = new TextureFrame(texture, new Rectangle(10, 0, 10, 10));
				Color[] pixels = Render((spriteBatch, tint) => frame.Draw(spriteBatch, tint, new Vector2(100, 100)));
				Assert.Equal(new[] { Color.Lime, Color.Lime, Color.White, Color.White }, new[] { At(pixels, 100, 100), At(pixels, 109, 109), At(pixels, 110, 100), At(pixels, 100, 110) });
			}
		}
	}
}
