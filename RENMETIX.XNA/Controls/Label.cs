/*
 * Shows text as one or more lines, kept as a list with one entry per drawn row, and draws each row
 * 20 pixels below the previous one. Assigning Text rebuilds the list. When wrapping is on and the
 * text is wider than Width, the text is split into blank-separated words and packed greedily into
 * lines. Otherwise it is stored as a single line. The same setter works out the horizontal
 * alignment offset, and the getter joins the rows back together with CRLF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RENMETIX.XNA.Controls;

namespace RENMETIX.XNA.Controls
{
    public class Label : RENMETIX.XNA.Controls.Control
    {
        #region Vars

        /// <summary>
        /// One entry per drawn row; the count determines how many rows Draw emits.
        /// </summary>
        private List<string> text = new List<string>(10);
        private Vector2 textDrawOffset = Vector2.Zero;
        private eAlignment alignment = eAlignment.Center;
        private bool wrapText = false;
        /// <summary>
        /// Only chooses between the normal and the gray text colour in Draw.
        /// </summary>
        private bool enabled;
        private Color color;
        #endregion

        #region Constructors
        public Label() : base(0, 0, 100, 18) { this.Enabled = true; this.Color = ColorPalette.ControlText; }
        /// <summary>
        /// Width 0 makes centring place the text around x. For example, text 40 wide gives (int)(0
        /// - 20 + 0.5) = -19.
        /// </summary>
        public Label(string theText, int x, int y) : base(x, y, 0, 0) { this.Enabled = true; this.Text = theText; this.Color = ColorPalette.ControlText;}
        public Label(string theText, int x, int y, int w, bool wrapText)
            : base(x, y, w, 0)
        {
            this.Enabled = true;
            // wrapText and alignment must be set before Text, because the setter reads both.
            this.wrapText = wrapText;
            this.alignment = eAlignment.Left;
            this.Text = theText;
            this.Color = ColorPalette.ControlText;
        }
        public Label(string theText, int x, int y, eAlignment theAlignment) : base(x, y, 0, 0) 
        {
            this.Enabled = true;
            this.alignment = theAlignment; 
            this.Text = theText; 
            this.Color = ColorPalette.ControlText; 
        }
        #endregion
        #region Accessors and Mutators/Properties
        public string Text
        {
            get
            {
                // With several rows the getter returns them joined by CRLF. Wrapped text comes
                // back with single spaces between words, not its original blanks.
                if (text.Count == 1)
                {
                    return text[0];
                }
                else
                {
                    // Last character will be "\r\n" so we need to cut it off.
                    string joined = "";
                    foreach (string str in text)
                    {
                        joined += str + "\r\n";
                    }
                    if (joined.EndsWith("\r\n"))
                    {
                        joined = joined.Substring(0, joined.Length - 2);
                    }
                    return joined;
                }
            }
            set 
            {
                text.Clear();
                Vector2 textDim = Fonts.ControlFont.MeasureString(value);
                // Wrapping happens only when it is enabled and the whole string measures wider
                // than Width; otherwise the text is kept as one row.
                if (wrapText && textDim.X > Width)
                {
                    List<string> words = new List<string>(20);
                    while (value.Length > 0)
                    {
                        string word = "";
                        // Leading spaces and tabs are trimmed so that each word starts at a
                        // non-blank. The remainder keeps its leading blank and is trimmed on the
                        // next pass.
                        value = value.TrimStart(new char[]{' ', '\t'});
                        int nextSpace = value.IndexOfAny(new char[]{' ', '\t'});
                        if (nextSpace >= 0)
                        {
                            word = value.Substring(0, nextSpace);
                            value = value.Substring(nextSpace);
                        }
                        else
                        {
                            word = value;
                            value = "";
                        }
                        words.Add(word);
                    }

                    //We now have a list of words.  Go through them while accumlating them in the text
                    string line = "";
                    foreach (string word in words)
                    {
                        // Measures the current line plus the next word; if that is too wide and
                        // the line already has content, the line is closed and the word starts a
                        // new one.
                        textDim = Fonts.ControlFont.MeasureString(line + " " + word);
                        // The line.Length check means a single word wider than Width is still
                        // placed, alone on its own row, rather than looping.
                        if (textDim.X > Width && line.Length > 0)
                        {
                            text.Add(line);
                            line = word;
                        }
                        else
                        {
                            if (line != "")
                            {
                                line += " ";
                            }
                            line += word;
                        }
                    }
                    if (line != "")
                    {
                        text.Add(line);
                    }
                }
                else
                {
                    text.Add(value);
                }
                // In the wrap path textDim holds the last candidate measured in the loop, so the
                // centre and right offsets come from that measurement.
                if (text != null)
                {
                    //Change offset variable depending on alignment
                    switch (alignment)
                    {
                        case eAlignment.Left:
                            textDrawOffset = Vector2.Zero;
                            break;
                        case eAlignment.Center:
                            textDrawOffset.X = (int)((size.Width / 2.0f) - (textDim.X / 2.0f) + 0.5f);
                            textDrawOffset.Y = 0;
                            break;
                        case eAlignment.Right:
                            // Right alignment example: width 100 and text 40 wide give (int)(100 -
                            // 40 + 0.5) = 60.
                            textDrawOffset.X = (int)(size.Width - textDim.X + 0.5f);
                            textDrawOffset.Y = 0;
                            break;
                    }
                }
            }
        }
        public bool Enabled { get { return enabled; } set { enabled = value; } }
        public Color Color { get { return color; } set { color = value; } }
        #endregion
        #region Methods

        public override void Draw(SpriteBatch spriteBatch, Color tint)
        {
            if (!Visible) { return; }
            int i = 0;
            while (i < text.Count)
            {
                // Rows are a fixed 20 pixels apart. The colour is tinted by tint and then by
                // Color.
                spriteBatch.DrawString(Fonts.ControlFont, text[i], LocationAbs + textDrawOffset + new Vector2(0, 20*i), ColorPalette.ApplyTint(ColorPalette.ApplyTint(Enabled ? ColorPalette.ControlText : ColorPalette.GrayText, tint), Color));
                ++i;
            }
        }
        #endregion
    }
}
