/*
 * Lists rows under a column header, drawing each IListRow as a full-width strip itemHeight pixels
 * tall, stacked below the header. The header is added as a child in both constructors, and its
 * width follows the list's width. Selection is held as an index, with -1 meaning none, and
 * mirrored into each row's Selected flag. A mouse down picks the row under the cursor through
 * getIndexAt, and the Up and Down keys step the index. Either path raises SelectionChanged only
 * when the index actually changes.
 */
using System;
using System.Collections.Generic;
using RENMETIX.XNA.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using System.Diagnostics;

namespace RENMETIX.XNA.Controls
{
    public class ListBox : RENMETIX.XNA.Controls.Container
    {
        #region Variables
        /// <summary>
        /// Row pitch in pixels, used by both Draw and getIndexAt; the two must agree for clicks to
        /// hit the drawn row.
        /// </summary>
        private int itemHeight;
        private ListHeader header = new ListHeader();
        private List<IListRow> listItems = new List<IListRow>();
        /// <summary>
        /// -1 means nothing is selected; any other value is an index into listItems.
        /// </summary>
        private int selectedIndex = -1;
        #endregion

        #region Events
        public delegate void SelectionChangedEventHandler(Object sender, EventArgs e);
        public event SelectionChangedEventHandler SelectionChanged;
        #endregion

        #region Constructors
        /// <summary>
        /// The header keeps its own default width of 100, which matches this default size.
        /// </summary>
        public ListBox() : base(0, 0, 100, 100) {
            itemHeight = 16;
            AddControl(header);
        }

        public ListBox(int theItemHeight, int x, int y, int w, int h) : base(x, y, w, h) {
            itemHeight = theItemHeight;
            header.Size.Width = w;
            AddControl(header);
        }
        #endregion

        #region Properties
        public int ItemHeight
        {
            get { return itemHeight; }
            set { itemHeight = value; }
        }
        public int HeaderHeight
        {
            get { return header.Height; }
            set { header.Height = value; }
        }
        #endregion

        #region Inherited methods
        protected override void OnResize(Size theNewSize)
        {
            // Keeps the header as wide as the list whenever the list is resized.
            header.Size.Width = theNewSize.Width;
            base.OnResize(theNewSize);
        }
        #endregion

        #region Public methods
        public void AddColumns(IEnumerable<ColumnHeader> newColumns)
        {
            header.ColumnHeaders.AddRange(newColumns);
        }

        /// <summary>
        /// Returns a new enumerator over the live list each time, so adding rows while enumerating
        /// it invalidates that enumerator.
        /// </summary>
        public IEnumerator<IListRow> Items
        {
            get { return listItems.GetEnumerator(); }
        }

        public void AddListItem(IListRow row)
        {
            // Adding a row leaves the selection unchanged.
            listItems.Add(row);
        }
        public void ClearListItems()
        {
            // The index is reset together with the rows so it never points past the end.
            selectedIndex = -1;
            listItems.Clear();
        }

        public IListRow GetSelectedRow()
        {
            // count >= index + 1 is the same as index < count.
            if(selectedIndex >= 0 && listItems.Count >= selectedIndex + 1)
            {
                return listItems[selectedIndex];
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Methods: Graphics, Input
        public override void Draw(SpriteBatch spriteBatch, Color tint)
        {
            Debug.Assert(header != null, "There is no header for the table");
            //Draw background
            Primitives2D.FillRectangle(spriteBatch, Rect, ColorPalette.ApplyTint(ColorPalette.ControlLightLight, tint));

            //Draw inset border around the background
            Draw3DBorder(spriteBatch, Rect, true, ColorPalette.ControlLight, ColorPalette.ControlDark, tint);

            //Draw header
            header.Draw(spriteBatch, tint);
            // The first row starts two pixels below the header. For example, header height 16 puts
            // row 0 at Rect.Y + 18 and row 1 at Rect.Y + 34.
            int y = Rect.Y + header.Height + 2;
            foreach (IListRow row in listItems)
            {
                // Inset by one pixel on each side so rows sit inside the border.
                Rectangle rowRect = new Rectangle(Rect.X + 1, y, Rect.Width - 2, itemHeight);
                row.Draw(spriteBatch, tint, header, rowRect);
                y += itemHeight;
            }

            //Params for Container::Draw
            base.Draw(spriteBatch, tint);
        }

        protected override void OnMouseDown(EnhancedMouseState theMouse, MouseButton theMouseButton, ref bool handled)
        {
            // Converts the absolute mouse Y to a position relative to the list top.
            int newSelectedIndex = getIndexAt((int)(theMouse.Y - LocationAbs.Y));
            // A click on the header or below the last row yields -1. If a row was selected, this
            // clears the selection and still raises SelectionChanged.
            bool notifySelectionChanged = newSelectedIndex != selectedIndex;
            if (notifySelectionChanged)
            {
                deselectAll();
                selectedIndex = newSelectedIndex;
                if (selectedIndex >= 0 && listItems.Count >= selectedIndex + 1)
                {
                    listItems[selectedIndex].Selected = true;
                }
                if (SelectionChanged != null)
                {
                    SelectionChanged(this, EventArgs.Empty);
                }
            }
            // Always consumed, including clicks that select nothing.
            handled = true;
            base.OnMouseDown(theMouse, theMouseButton, ref handled);
        }

        protected override void OnKeyDown(EnhancedKeyboardState theKeyboard, Keys key)
        {
            switch (key)
            {
                case Keys.Down:
                    // Keys move the selection only when something is already selected, and stop at
                    // either end without wrapping.
                    if (selectedIndex != -1 && selectedIndex < listItems.Count - 1)
                    {
                        deselectAll();
                        ++selectedIndex;
                        listItems[selectedIndex].Selected = true;
                        if (SelectionChanged != null)
                        {
                            SelectionChanged(this, EventArgs.Empty);
                        }
                    }
                    break;
                case Keys.Up:
                    if (selectedIndex != -1 && selectedIndex > 0)
                    {
                        deselectAll();
                        --selectedIndex;
                        listItems[selectedIndex].Selected = true;
                        if (SelectionChanged != null)
                        {
                            SelectionChanged(this, EventArgs.Empty);
                        }
                    }
                    break;
            }

            base.OnKeyDown(theKeyboard, key);
        }
        #endregion
        private void deselectAll()
        {
            foreach (IListRow listItem in listItems)
            {
                listItem.Selected = false;
            }
        }

        /// <summary>
        /// Takes y relative to the list top and returns the row under it, or -1. With header 16 and
        /// itemHeight 16, y 18 gives row 0 and y 34 gives row 1, as Draw places them. The two pixels
        /// removed here are the border and the gap below the header.
        /// </summary>
        private int getIndexAt(int y)
        {
            if (listItems.Count == 0)
            {
                return -1;
            }
            int retVal = -1;

            y -= 2;
            y -= header.Height;
            if (y < 0)
            {
                return -1;
            }
          
            // curPos is the bottom edge of row i; the first row whose bottom lies below y is
            // returned. For example, y 16 with height 16: row 0 ends at 16, which is not above 16,
            // and row 1 ends at 32, so 1 is returned.
            int curPos = 0;
            for (int i = 0; i < listItems.Count; i++)
            {
                curPos += itemHeight;
                // Matters only when itemHeight is zero or negative, in which case no row is ever
                // returned.
                if (curPos <= 0)
                {
                    continue;
                }
                if (curPos > 0 && curPos > y)
                {
                    retVal = i;
                    break;
                }
            }
            // Stays -1 when y lies below the last row.
            return retVal;
        }
    }
}
