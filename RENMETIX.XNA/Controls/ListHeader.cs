/*
 * Draws a strip of column cells left to right. Each cell's width is a fraction of the header's
 * inner width, with one-pixel gaps between cells. ColumnHeader holds a caption and its fraction,
 * and draws itself as a raised cell. When the caption is too wide for the cell, it is cut short
 * and followed by an ellipsis.
 */
using System;
using System.Collections.Generic;
using RENMETIX.XNA.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace RENMETIX.XNA.Controls
{
    #region Tag classes
    /// <summary>
    /// Column header row for a ListBox, which keeps it as wide as itself. Height is kept apart
    /// from the control's own size.
    /// </summary>
    public class ListHeader : Control
    {
        private List<ColumnHeader> columnHeaders;
        /// <summary>
        /// Cell height, defaulting to 16; ListBox also uses it to place the first row and to map
        /// clicks.
        /// </summary>
        private int height;

        public ListHeader() : base(0, 0, 100, 100)
        {
            columnHeaders = new List<ColumnHeader>();
            height = 16;
        }

        public ListHeader(ListBox theListBox, List<ColumnHeader> theColumnHeaders, int theHeight) : 
            base(theListBox.Rect.X, theListBox.Rect.Y, theListBox.Rect.Width, theListBox.Rect.Height)
        {
            // Keeps the caller's list itself, so later changes to that list show up in the header.
            columnHeaders = theColumnHeaders;
            height = theHeight;
        }

        public List<ColumnHeader> ColumnHeaders
        {
            get { return columnHeaders; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }
        public override void Draw(SpriteBatch spriteBatch, Color tint)
        {
            Vector2 drawPos = new Vector2(1, 1);
            foreach (ColumnHeader h in columnHeaders)
            {
                // Cells start one pixel in from the top-left, and each gets the inner width
                // Rect.Width - 2 as its total. With inner width 198 and two columns at 0.5, the
                // cells are 99 wide at x 1 and x 101.
                h.Draw(spriteBatch, tint, LocationAbs + drawPos, Rect.Width - 2, height);
                drawPos.X += h.GetWidth(Rect.Width - 2) + 1;
            }
        }
    }

    public class ColumnHeader
    {
        private float percentWidth;
        private String text;

        public ColumnHeader(String theText, float thePercentWidth)
        {
            this.Text = theText;
            this.PercentWidth = thePercentWidth;
        }

        public float PercentWidth
        {
            get { return percentWidth; }
            set { percentWidth = value; }
        }

        public String Text
        {
            get { return text; }
            set { text = value; }
        }

        public int GetWidth(int totalWidth)
        {
            // Truncates toward zero; for example, 198 * 0.33 = 65.34 becomes 65. The fractions are
            // not checked, so if they add up to more than 1 the cells run past the header.
            return (int)(totalWidth * PercentWidth);
        }

        public void Draw(SpriteBatch spriteBatch, Color tint, Vector2 location, int totalWidth, int height)
        {
            Rectangle rect = new Rectangle((int)location.X, (int)location.Y, GetWidth(totalWidth), height);
            //Draw background
            Primitives2D.FillRectangle(spriteBatch, rect, ColorPalette.ApplyTint(ColorPalette.ButtonFace, tint));

            //Draw outset border around the background
            Control.Draw3DBorder(spriteBatch, rect, false, ColorPalette.ButtonHighlight, ColorPalette.ButtonShadow, tint);

            string shownText = Text;
            // The first measurement is taken without the ellipsis, so a caption that fits is never
            // shortened.
            Vector2 textDimension = Fonts.ControlFont.MeasureString(shownText);

            // Centres the text vertically in the cell, truncating toward zero.
            int yOffsetTo = (int)((height / 2.0f) - (textDimension.Y / 2.0f));
            bool wasAbbreviated = false;
            // Drops one character at a time until text plus "..." fits inside the four-pixel left
            // padding, or nothing is left. Only the drawn copy is shortened, so Text stays whole
            // and a wider column shows more of it.
            while (textDimension.X > (rect.Width - 4) && shownText.Length > 0)
            {
                wasAbbreviated = true;
                shownText = shownText.Substring(0, shownText.Length - 1);
                textDimension = Fonts.ControlFont.MeasureString(shownText + "...");
            }
            if (wasAbbreviated)
            {
                shownText += "...";
            }
            // Drawn four pixels in from the cell's left edge, matching the width test above.
            spriteBatch.DrawString(Fonts.ControlFont, shownText, new Vector2(rect.X + 4, rect.Y + yOffsetTo), ColorPalette.ApplyTint(ColorPalette.ControlText, tint));
        }
    }
    #endregion
}
