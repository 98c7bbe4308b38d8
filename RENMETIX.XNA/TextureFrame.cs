/*
 * Draws one rectangular region of a texture at a given position. Width and Height report that
 * region's size rather than the whole texture's, so several frames can each use a different
 * rectangle of the same texture.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace RENMETIX.XNA {
  public class TextureFrame {

    protected Texture2D texture;
    protected Rectangle rect;

    public TextureFrame(Texture2D theTexture, Rectangle theRect) {
      this.texture = theTexture;
      this.rect = theRect;
    }

    public void Draw(SpriteBatch spriteBatch, Color tint, Vector2 location) {
      spriteBatch.Draw(texture, location, rect, tint);
    }

    public int Width {
      get {
        return rect.Width;
      }
    }
    public int Height {
      get {
        return rect.Height;
      }
    }
  }
}
