/*
 * Keeps one global, mutable set of UI colors as static properties, seeded by the static
 * constructor with fixed opaque RGBA values, and provides ApplyTint to scale a color channel by
 * channel. Drawing code reads a palette entry and runs it through ApplyTint with the caller's tint
 * before drawing, as Form.Draw does. Because every property has a public setter, assigning one
 * changes what every later draw that reads it produces. Nothing is cached, so a reassigned color
 * shows up on the next frame without further calls.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace RENMETIX.XNA {
  public static class ColorPalette {

    /// <summary>
    /// Backing fields for the public properties. Color is a struct, so each read hands out a copy
    /// and a caller cannot alter the palette by changing the value it got back.
    /// </summary>
    private static Microsoft.Xna.Framework.Color activeBorder;
    private static Microsoft.Xna.Framework.Color activeCaption;
    private static Microsoft.Xna.Framework.Color activeCaptionText;
    private static Microsoft.Xna.Framework.Color buttonFace;
    private static Microsoft.Xna.Framework.Color buttonHighlight;
    private static Microsoft.Xna.Framework.Color buttonShadow;
    private static Microsoft.Xna.Framework.Color control;
    private static Microsoft.Xna.Framework.Color controlDark;
    private static Microsoft.Xna.Framework.Color controlDarkDark;
    private static Microsoft.Xna.Framework.Color controlLight;
    private static Microsoft.Xna.Framework.Color controlLightLight;
    private static Microsoft.Xna.Framework.Color controlText;
    private static Microsoft.Xna.Framework.Color grayText;
    private static Microsoft.Xna.Framework.Color highlight;
    private static Microsoft.Xna.Framework.Color highlightText;
    private static Microsoft.Xna.Framework.Color inactiveBorder;
    private static Microsoft.Xna.Framework.Color inactiveCaption;
    private static Microsoft.Xna.Framework.Color inactiveCaptionText;
    private static Microsoft.Xna.Framework.Color scrollBar;    
    private static Microsoft.Xna.Framework.Color window;
    private static Microsoft.Xna.Framework.Color windowFrame;
    private static Microsoft.Xna.Framework.Color windowText;


    /// <summary>
    /// The static constructor runs once, before the first access to any member, setters included. A
    /// value assigned through a setter is therefore never overwritten by these defaults. Every
    /// default has alpha 255, so all palette colors start fully opaque.
    /// </summary>
    static ColorPalette() {
      // populate based on default system colors.
      ColorPalette.ActiveBorder = new Microsoft.Xna.Framework.Color(180,180,180,255);
      ColorPalette.ActiveCaption = new Microsoft.Xna.Framework.Color(153,180,209,255);
      ColorPalette.ActiveCaptionText = new Microsoft.Xna.Framework.Color(0,0,0,255);
      ColorPalette.ButtonFace = new Microsoft.Xna.Framework.Color(240,240,240,255);
      ColorPalette.ButtonHighlight = new Microsoft.Xna.Framework.Color(255,255,255,255);
      ColorPalette.ButtonShadow = new Microsoft.Xna.Framework.Color(160,160,160,255);
      // Control and ButtonFace start equal but are separate fields. Changing one leaves the other
      // as it was.
      ColorPalette.Control = new Microsoft.Xna.Framework.Color(240,240,240,255);
      ColorPalette.ControlDark = new Microsoft.Xna.Framework.Color(160,160,160,255);
      ColorPalette.ControlDarkDark = new Microsoft.Xna.Framework.Color(105,105,105,255);
      ColorPalette.ControlLight = new Microsoft.Xna.Framework.Color(227,227,227,255);
      ColorPalette.ControlLightLight = new Microsoft.Xna.Framework.Color(255,255,255,255);
      ColorPalette.ControlText = new Microsoft.Xna.Framework.Color(0,0,0,255);
      ColorPalette.GrayText = new Microsoft.Xna.Framework.Color(109,109,109,255);
      ColorPalette.Highlight = new Microsoft.Xna.Framework.Color(51,153,255,255);
      ColorPalette.HighlightText = new Microsoft.Xna.Framework.Color(255,255,255,255);
      ColorPalette.InactiveBorder = new Microsoft.Xna.Framework.Color(244,247,252,255);
      ColorPalette.InactiveCaption = new Microsoft.Xna.Framework.Color(191,205,219,255);
      ColorPalette.InactiveCaptionText = new Microsoft.Xna.Framework.Color(67,78,84,255);
      ColorPalette.ScrollBar = new Microsoft.Xna.Framework.Color(200,200,200,255);
      ColorPalette.Window = new Microsoft.Xna.Framework.Color(255,255,255,255);
      ColorPalette.WindowFrame = new Microsoft.Xna.Framework.Color(100,100,100,255);
      ColorPalette.WindowText = new Microsoft.Xna.Framework.Color(0,0,0,255);
    }
    /// <summary>
    /// Given a base color and a subtractive tint, applies the tint and returns the modified color
    /// as a new object.  Basically we treat the RGBA values as percentages of a full 255,255,255,255
    /// color value.
    /// </summary>
    /// <param name="baseColor"></param>
    /// <param name="tint"></param>
    /// <returns></returns>
    public static Microsoft.Xna.Framework.Color ApplyTint(Microsoft.Xna.Framework.Color baseColor, Microsoft.Xna.Framework.Color tint) {
      // Each channel is multiplied by tint/255 and truncated by the int cast, not rounded. For
      // example, base R 240 with tint R 128 gives 240 × 0.50196 = 120.47, which becomes 120. A
      // tint channel of 255 divides to exactly 1.0f, so a white tint returns the base unchanged,
      // and a tint of 0 zeroes that channel. A result can never exceed its base channel, so
      // tinting only darkens or makes a color more transparent.
      return new Microsoft.Xna.Framework.Color(
      (int)(baseColor.R * (tint.R / 255.0f)),
      (int)(baseColor.G * (tint.G / 255.0f)),
      (int)(baseColor.B * (tint.B / 255.0f)),
      (int)(baseColor.A * (tint.A / 255.0f)));
    }

    /// <summary>
    /// Plain get/set wrappers with no validation and no change notification. Readers simply see the
    /// current field on their next access.
    /// </summary>
    public static Microsoft.Xna.Framework.Color ActiveBorder { get { return activeBorder; } set { activeBorder = value; } }
    public static Microsoft.Xna.Framework.Color ActiveCaption { get { return activeCaption; } set { activeCaption = value; } }
    public static Microsoft.Xna.Framework.Color ActiveCaptionText { get { return activeCaptionText; } set { activeCaptionText = value; } }
    public static Microsoft.Xna.Framework.Color ButtonFace { get { return buttonFace; } set { buttonFace = value; } }
    public static Microsoft.Xna.Framework.Color ButtonHighlight { get { return buttonHighlight; } set { buttonHighlight = value; } }
    public static Microsoft.Xna.Framework.Color ButtonShadow { get { return buttonShadow; } set { buttonShadow = value; } }
    public static Microsoft.Xna.Framework.Color Control { get { return control; } set { control = value; } }
    public static Microsoft.Xna.Framework.Color ControlDark { get { return controlDark; } set { controlDark = value; } }
    public static Microsoft.Xna.Framework.Color ControlDarkDark { get { return controlDarkDark; } set { controlDarkDark = value; } }
    public static Microsoft.Xna.Framework.Color ControlLight { get { return controlLight; } set { controlLight = value; } }
    public static Microsoft.Xna.Framework.Color ControlLightLight { get { return controlLightLight; } set { controlLightLight = value; } }
    public static Microsoft.Xna.Framework.Color ControlText { get { return controlText; } set { controlText = value; } }
    public static Microsoft.Xna.Framework.Color GrayText { get { return grayText; } set { grayText = value; } }
    public static Microsoft.Xna.Framework.Color Highlight { get { return highlight; } set { highlight = value; } }
    public static Microsoft.Xna.Framework.Color HighlightText { get { return highlightText; } set { highlightText = value; } }
    public static Microsoft.Xna.Framework.Color InactiveBorder { get { return inactiveBorder; } set { inactiveBorder = value; } }
    public static Microsoft.Xna.Framework.Color InactiveCaption { get { return inactiveCaption; } set { inactiveCaption = value; } }
    public static Microsoft.Xna.Framework.Color InactiveCaptionText { get { return inactiveCaptionText; } set { inactiveCaptionText = value; } }
    public static Microsoft.Xna.Framework.Color ScrollBar { get { return scrollBar; } set { scrollBar = value; } }
    public static Microsoft.Xna.Framework.Color Window { get { return window; } set { window = value; } }
    public static Microsoft.Xna.Framework.Color WindowFrame { get { return windowFrame; } set { windowFrame = value; } }
    public static Microsoft.Xna.Framework.Color WindowText { get { return windowText; } set { windowText = value; } }
  }

}
