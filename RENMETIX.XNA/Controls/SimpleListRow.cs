/*
 * A list row of plain text cells that draws a highlight when selected, then each cell clipped to
 * its column's width.
 */
using System.Collections.Generic;
using RENMETIX.XNA;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RENMETIX.XNA.Controls
{
	public class SimpleListRow : IListRow
	{
		private bool selected, focused;
		private object tag;
		private List<string> cells = new List<string>();

		public SimpleListRow(string[] theCells)
		{
			cells.AddRange(theCells);
		}
		
		public void Draw(SpriteBatch spriteBatch, Color tint, ListHeader header, Rectangle rowRect)
		{
			if (Selected)
			{
				Primitives2D.FillRectangle(spriteBatch, rowRect, ColorPalette.Highlight);
			}
			int cellX = rowRect.X;
			for (int ndx = 0; ndx < cells.Count; ndx++)
			{
				// Widths come from the header column with the same index, so the header needs at
				// least as many columns as the row has cells.
				int cellWidth = header.ColumnHeaders[ndx].GetWidth(rowRect.Width);
				string printableLine = cells[ndx];
				Vector2 size = Fonts.ControlFont.MeasureString(printableLine);
				bool elided = false;
				// Drops one character at a time, measuring with "..." appended, until the text
				// fits the cell minus 4 px padding or runs out; text that fits at first is drawn
				// whole.
				while (size.X > cellWidth - 4 && printableLine.Length > 0)
				{
					elided = true;
					printableLine = printableLine.Substring(0, printableLine.Length - 1);
					size = Fonts.ControlFont.MeasureString(printableLine + "...");
				}
				if (elided)
				{
					printableLine += "...";
				}
				spriteBatch.DrawString(Fonts.ControlFont, printableLine, new Vector2(cellX + 4, rowRect.Y), ColorPalette.ApplyTint(ColorPalette.ControlText, tint));
				// The extra pixel leaves a gap between columns.
				cellX += cellWidth + 1;
			}
		}

		public bool Selected { get { return selected; } set { selected = value; } }
		public bool Focused { get { return focused; } set { focused = value; } }
		public object Tag { get { return tag; } set { tag = value; } }
		public List<string> Cells
		{
			get
			{
				return cells;
			}
			set
			{
				cells = value;
			}
		}
	}
}
