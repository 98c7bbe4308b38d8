using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RENMETIX.XNA
{
	/* Flat shapes drawn through the caller's SpriteBatch, between its Begin and End, by stretching one white pixel made on first use. */
	public static class Primitives2D
	{
		static Texture2D pixel;

		static Texture2D getPixel(SpriteBatch spriteBatch)
		{
			if (pixel == null)
			{
				pixel = new Texture2D(spriteBatch.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
				pixel.SetData(new[] { Color.White });
			}
			return pixel;
		}

		public static void FillRectangle(SpriteBatch spriteBatch, Rectangle rect, Color color)
		{
			spriteBatch.Draw(getPixel(spriteBatch), rect, color);
		}

		/* The border lies inside the rectangle, thickness pixels wide on each side. */
		public static void DrawRectangle(SpriteBatch spriteBatch, Rectangle rect, Color color, float thickness)
		{
			int t = (int)thickness;
			FillRectangle(spriteBatch, new Rectangle(rect.X, rect.Y, rect.Width, t), color);
			FillRectangle(spriteBatch, new Rectangle(rect.X, rect.Bottom - t, rect.Width, t), color);
			FillRectangle(spriteBatch, new Rectangle(rect.X, rect.Y, t, rect.Height), color);
			FillRectangle(spriteBatch, new Rectangle(rect.Right - t, rect.Y, t, rect.Height), color);
		}

		/* The line starts at point1 and turns about it, so it lies thickness pixels wide to the right of its direction: a
		 * horizontal line drawn rightwards covers the rows below it, a vertical one drawn downwards the columns left of it. */
		public static void DrawLine(SpriteBatch spriteBatch, Vector2 point1, Vector2 point2, Color color, float thickness)
		{
			Vector2 delta = point2 - point1;
			float angle = (float)Math.Atan2(delta.Y, delta.X);
			spriteBatch.Draw(getPixel(spriteBatch), point1, null, color, angle, Vector2.Zero, new Vector2(delta.Length(), thickness), SpriteEffects.None, 0);
		}

		public static void DrawLine(SpriteBatch spriteBatch, float x1, float y1, float x2, float y2, Color color)
		{
			DrawLine(spriteBatch, new Vector2(x1, y1), new Vector2(x2, y2), color, 1);
		}
	}
}
