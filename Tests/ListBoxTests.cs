/*
 * Tests of ListBox selection by mouse and arrow keys, clearing the list, header alignment, and
 * shortening text that is too wide to draw.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RENMETIX.XNA.Controls;
using Xunit;

namespace Tests
{
	public class ListBoxTests : GameTest
	{
		public ListBoxTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void ClicksAndArrowKeysSelectRowsAndClearEmptiesTheList()
		{
			ListBox list = new ListBox(16, 10, 10, 300, 200);
			SimpleListRow[] rows = { new SimpleListRow(new[] { "a" }), new SimpleListRow(new[] { "b" }), new SimpleListRow(new[] { "c" }) };
			foreach (SimpleListRow row in rows)
				list.AddListItem(row);
			screen.AddControl(list);
			int changes = 0;
			list.SelectionChanged += delegate { changes++; };

			// With these bounds, y = 50 falls on the second row and y = 150 below all three rows.
			Click(50, 50);
			Assert.Same(rows[1], list.GetSelectedRow());
			Assert.True(rows[1].Selected);
			// Clicking the row already selected raises no second SelectionChanged.
			Click(50, 50);
			Assert.Equal(1, changes);

			// The second Down is at the last row and the third Up at the first, so neither changes
			// anything. That gives 1 + Down + Up + Up = 4 changes.
			Type(50, 50, Keys.Down);
			Type(50, 50, Keys.Down);
			Assert.Same(rows[2], list.GetSelectedRow());
			Assert.False(rows[1].Selected);
			Type(50, 50, Keys.Up);
			Type(50, 50, Keys.Up);
			Type(50, 50, Keys.Up);
			Assert.Same(rows[0], list.GetSelectedRow());
			Assert.Equal(4, changes);

			// Clicking below the rows clears the selection, and that counts as a change.
			Click(50, 150);
			Assert.Null(list.GetSelectedRow());
			Assert.Equal(5, changes);
			// A row is selected first, so that the check after ClearListItems also covers the
			// selection.
			Click(50, 30);
			list.ClearListItems();
			Assert.Null(list.GetSelectedRow());
			// Items is an enumerator; a false MoveNext means the list is empty.
			Assert.False(list.Items.MoveNext());
		}

		[Fact]
		public void HeaderColumnsLineUpWithTheRowCells()
		{
			ListBox list = new ListBox(16, 10, 10, 300, 200);
			list.AddColumns(new[] { new ColumnHeader("", 0.5f), new ColumnHeader("Mm", 0.5f) });
			list.AddListItem(new SimpleListRow(new[] { "", "Mm" }));
			screen.AddControl(list);

			// The header is sampled in rows 11 to 26 and the first row in rows 28 to 43.
			Color[] pixels = Render(list.Draw);
			// Only the second column holds text, drawn at the same inset in the header and in the row below it.
			Assert.Equal(FirstInkedColumn(pixels, 11, 27), FirstInkedColumn(pixels, 28, 44));
		}

		[Fact]
		public void TextTooWideForItsColumnIsShortenedOnlyWhereItIsDrawn()
		{
			ListBox list = new ListBox(16, 10, 10, 300, 200);
			ColumnHeader narrow = new ColumnHeader("Name", 0.01f);
			list.AddColumns(new[] { narrow, new ColumnHeader("Value", 0.99f) });
			list.AddListItem(new SimpleListRow(new[] { "Alpha", "1" }));
			screen.AddControl(list);

			Render(list.Draw);
			// Shortening the header text to fit the one-percent column leaves the header's Text
			// whole.
			Assert.Equal("Name", narrow.Text);
		}

		static int FirstInkedColumn(Color[] pixels, int top, int bottom)
		{
			// The first column, from the left, with a pixel whose red is below 100 anywhere in
			// rows top to bottom - 1.
			return Enumerable.Range(0, 800).First(x => Enumerable.Range(top, bottom - top).Any(y => At(pixels, x, y).R < 100));
		}
	}
}
