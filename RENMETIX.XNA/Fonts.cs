/*
 * Holds two shared SpriteFonts that Initialize loads from the content manager. Initialize must run
 * before anything reads ControlFont, as Form.Draw does, otherwise the unset field is still null.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace RENMETIX.XNA {
  public static class Fonts {

    private static SpriteFont controlFont;
    private static SpriteFont creditsFont;

    public static void Initialize(ContentManager content) {
      Fonts.ControlFont = content.Load<SpriteFont>("Fonts\\ControlFont");
      Fonts.CreditsFont = content.Load<SpriteFont>("Fonts\\CreditsFont");
    }
    public static SpriteFont ControlFont { get { return controlFont; } set { controlFont = value; } }
    public static SpriteFont CreditsFont { get { return creditsFont; } set { creditsFont = value; } }
  }
}
