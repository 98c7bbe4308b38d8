/*
 * Tests of Label's word wrapping and of where each alignment places the text.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using RENMETIX.XNA;
using RENMETIX.XNA.Controls;
using Xunit;

namespace Tests
{
	public class LabelTests : GameTest
	{
		public LabelTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void WrappingSplitsTheTextAtSpacesAndTextJoinsTheLines()
		{
			// One pixel wider than "abc abc", so two of the words fit on a line.
			int width = (int)Fonts.ControlFont.MeasureString("abc abc").X + 1;
			// Wrapping drops the double space and joins the lines with \r\n. A word wider than the
			// line keeps a line to itself, and without wrapping the text stays as given.
			Assert.Equal("abc abc\r\nabc abc", new Label("abc  abc abc abc", 0, 0, width, true).Text);
			Assert.Equal("abcdefghijkl\r\nabc", new Label("abcdefghijkl abc", 0, 0, width, true).Text);
			Assert.Equal("abc  abc abc", new Label("abc  abc abc", 0, 0, width, false).Text);
		}

		[Fact]
		public void AlignmentMovesWhereTheTextIsDrawn()
		{
			// All three labels are placed at x = 400; left draws from there, centre straddles it
			// and right ends there.
			int[] left = InkedColumns(new Label("Wide text", 400, 100, eAlignment.Left));
			int[] center = InkedColumns(new Label("Wide text", 400, 100, eAlignment.Center));
			int[] right = InkedColumns(new Label("Wide text", 400, 100, eAlignment.Right));

			Assert.True(left.Min() >= 400);
			Assert.True(center.Min() < 400 && center.Max() > 400);
			Assert.True(right.Max() <= 400);
		}

		int[] InkedColumns(Label label)
		{
			Color[] pixels = Render(label.Draw);
			// Columns with a dark pixel, red below 128, in rows 100 to 119.
			return Enumerable.Range(0, 800).Where(x => Enumerable.Range(100, 20).Any(y => At(pixels, x, y).R < 128)).ToArray();
		}
	}
}
