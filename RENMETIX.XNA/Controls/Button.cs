/*
 * Implements a push button that draws a filled face, a 3D border and centred text, and nudges the
 * text by one pixel while it is held down. The pressed flag is set by mouse down and cleared by
 * mouse up and by leave. On enter it is set again if any mouse button is still held, so dragging
 * off and back on restores the pushed look. Click is raised on mouse up when the button is enabled
 * and the event was not already handled. TexturedButton reuses this input handling but draws only
 * a texture frame, switching to a hover frame while the mouse is over it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using RENMETIX.XNA.Events;

namespace RENMETIX.XNA.Controls
{
    /// <summary>
    /// A "standard" button that displays text in the middle and when pushed down it moves the text slightly.
    /// </summary>
    public class Button : RENMETIX.XNA.Controls.Control
    {
        #region Events
        /// <summary>
        /// Raised from OnMouseUp with the mouse state and the button that was released.
        /// </summary>
        public event MouseButtonEventHandler Click;
        #endregion
        #region Vars
        private string text;
        private bool pressed = false;
        /// <summary>
        /// Added to the text position only while pressed and enabled, so the text shifts one pixel
        /// right and down.
        /// </summary>
        private Vector2 pressedTextOffset = new Vector2(1, 1);
        /// <summary>
        /// Top-left of the text relative to the control, worked out in the Text setter from the
        /// size at the moment of assignment.
        /// </summary>
        private Vector2 textDrawOffset = Vector2.Zero;
        private bool enabled;
        #endregion

        #region Constructors
        public Button() : base(0, 0, 100, 20) {
            // Text stays null here; Draw substitutes an empty string and the offset stays zero.
            this.Enabled = true;
        }

        public Button(string text, int x, int y, int w, int h) : base(x, y, w, h) {
            this.Text = text;
            this.Enabled = true;
        }
        #endregion
        #region Accessors and Mutators/Properties
        public string Text
        {
            get { return text; }
            set { 
                text = value;
                if (text != null)
                {
                    Vector2 textDim = Fonts.ControlFont.MeasureString(text);
                    // Adding 0.5 before the int cast rounds to the nearest pixel for non-negative
                    // values. For example, width 100 and text 40 wide give 50 - 20 + 0.5 = 30.5,
                    // which becomes 30.
                    textDrawOffset.X = (int)((size.Width / 2.0f) - (textDim.X / 2.0f) + 0.5f);
                    textDrawOffset.Y = (int)((size.Height / 2.0f) - (textDim.Y / 2.0f) + 0.5f);
                }
            }
        }
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        #endregion
        #region Methods
        public override void Draw(SpriteBatch spriteBatch, Color tint)
        {
            if (!Visible) { return; }
            //Draw background:
            Primitives2D.FillRectangle(spriteBatch, Rect, ColorPalette.ApplyTint(Enabled ? ColorPalette.ButtonFace : ColorPalette.ControlDark, tint));
            // The border is drawn sunken only when the button is both pressed and enabled, so a
            // disabled button never looks pushed.
            Control.Draw3DBorder(spriteBatch, Rect, (pressed && Enabled), ColorPalette.ButtonHighlight, ColorPalette.ButtonShadow, tint);

            //Draw text

            spriteBatch.DrawString(Fonts.ControlFont, text ?? "", LocationAbs + textDrawOffset + ((pressed && Enabled) ? pressedTextOffset : Vector2.Zero), ColorPalette.ApplyTint(Enabled ? ColorPalette.ControlText : ColorPalette.GrayText, tint));
        }

        protected override void OnMouseUp(EnhancedMouseState theMouse, MouseButton theMouseButton, ref bool handled)
        {
            // Cleared before the handled check, so a release that something else handled, or one
            // on a disabled button, still returns the button to its raised look.
            pressed = false;
            if (!handled && Enabled)
            {
                // Marked handled before Click runs, so the base handler and any later handlers see
                // this release as consumed.
                handled = true;
                if (Click != null)
                {
                    this.Click(this, new MouseButtonEventArgs(theMouse, theMouseButton));
                }
            }
            base.OnMouseUp(theMouse, theMouseButton,ref handled);
        }

        protected override void OnMouseDown(EnhancedMouseState theMouse, MouseButton theMouseButton, ref bool handled)
        {
            // Set even when disabled; Draw ignores it unless Enabled is true.
            pressed = true;
            base.OnMouseDown(theMouse, theMouseButton, ref handled);
        }

        protected override void OnMouseEnter(EnhancedMouseState theMouse, ref bool handled)
        {
            // Entering while any mouse button is held, as when coming back onto a button pressed
            // earlier, shows the pressed look. Entering with no button held clears it.
            if (!handled &&
                (theMouse.LeftButton == EnhancedButtonState.PRESSED ||
                theMouse.RightButton == EnhancedButtonState.PRESSED ||
                theMouse.MiddleButton == EnhancedButtonState.PRESSED))
            {
                pressed = true;
            }
            else
            {
                pressed = false;
            }
            base.OnMouseEnter(theMouse, ref handled);
        }

        protected override void OnMouseLeave(EnhancedMouseState theMouse, ref bool handled)
        {
            // Cleared so that dragging off while holding shows the raised look; OnMouseEnter
            // restores it on return.
            pressed = false;
            base.OnMouseLeave(theMouse, ref handled);
        }

        #endregion
    }

    /// <summary>
    /// Passes null text to Button, so no text offset is computed and its Draw never draws text.
    /// </summary>
    public class TexturedButton : Button
    {
        /// <summary>
        /// Set and cleared by the enter and leave overrides, and read by Draw to pick the frame.
        /// </summary>
        protected bool mouseIsOver;

        protected TextureFrame mainTexture;
        protected TextureFrame mouseOverTexture;
        protected Vector2 textureOffset;

        public TexturedButton(int x, int y, int w, int h, TextureFrame theTexture) :
            base(null, x, y, w, h)
        {
            this.mainTexture = theTexture;
            // These overloads place the texture at the control's top-left.
            this.textureOffset = new Vector2(0, 0);
        }

        public TexturedButton(int x, int y, int w, int h, TextureFrame theTexture, Vector2 theTextureOffset) :
            base(null, x, y, w, h)
        {
            this.mainTexture = theTexture;
            this.textureOffset = theTextureOffset;
        }

        public TexturedButton(int x, int y, int w, int h, TextureFrame theTexture, TextureFrame theMouseOverTexture) :
            base(null, x, y, w, h)
        {
            this.mainTexture = theTexture;
            this.mouseOverTexture = theMouseOverTexture;
            this.textureOffset = new Vector2(0, 0);
        }

        public TexturedButton(int x, int y, int w, int h, TextureFrame theTexture, TextureFrame theMouseOverTexture, Vector2 theTextureOffset) :
            base(null, x, y, w, h)
        {
            this.mainTexture = theTexture;
            this.mouseOverTexture = theMouseOverTexture;
            this.textureOffset = theTextureOffset;
        }

        protected override void OnMouseEnter(EnhancedMouseState theMouse, ref bool handled)
        {
            mouseIsOver = true;
            base.OnMouseEnter(theMouse, ref handled);
        }

        protected override void OnMouseLeave(EnhancedMouseState theMouse, ref bool handled)
        {
            mouseIsOver = false;
            base.OnMouseLeave(theMouse, ref handled);
        }

        public override void Draw(SpriteBatch spriteBatch, Color tint)
        {
            // Falls back to the main frame when no hover frame was given, even while the mouse is
            // over the button.
            if (mouseOverTexture != null && mouseIsOver)
            {
                mouseOverTexture.Draw(spriteBatch, tint, LocationAbs + textureOffset);
            }
            else
            {
                mainTexture.Draw(spriteBatch, tint, LocationAbs + textureOffset);
            }
        }
    }
}
