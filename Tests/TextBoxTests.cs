/*
 * Tests of TextBox editing. Each test starts with the box clicked so that it has focus, then types
 * through Type or Input updates.
 */
using Microsoft.Xna.Framework.Input;
using RENMETIX.XNA.Controls;
using Xunit;

namespace Tests
{
	public class TextBoxTests : GameTest
	{
		readonly TextBox box = new TextBox(10, 10, 200, 20);

		public TextBoxTests(GameFixture theFixture) : base(theFixture)
		{
			screen.AddControl(box);
			Click(20, 15);
		}

		[Fact]
		public void TypedKeysInsertAtTheCaretAndEditingKeysEditAndMove()
		{
			Type(20, 15, Keys.A);
			// Shift turns B into uppercase and D1 into "!".
			Type(20, 15, Keys.LeftShift, Keys.B);
			Type(20, 15, Keys.RightShift, Keys.D1);
			Assert.Equal("aB!", box.Text);
			// Two Lefts put the caret between "a" and "B", where the space goes.
			Type(20, 15, Keys.Left);
			Type(20, 15, Keys.Left);
			Type(20, 15, Keys.Space);
			Assert.Equal("a B!", box.Text);
			// Home then Delete removes "a", Right steps past the space, and Back removes that
			// space.
			Type(20, 15, Keys.Home);
			Type(20, 15, Keys.Delete);
			Type(20, 15, Keys.Right);
			Type(20, 15, Keys.Back);
			Assert.Equal("B!", box.Text);
			Type(20, 15, Keys.End);
			// The default KeyboardState has NumLock off, so NumPad1 types nothing; the state built
			// with NumLock on makes NumPad2 type "2".
			Type(20, 15, Keys.NumPad1);
			keyboard.UpdateState(new KeyboardState(new[] { Keys.NumPad2 }, false, true));
			screen.Update(Frame, mouse, keyboard);
			Assert.Equal("B!2", box.Text);
		}

		[Fact]
		public void HeldKeyRepeatsAfterTheDelay()
		{
			// Each update is 10 ms. The key types once when pressed, and holding it through 24
			// updates adds nothing more.
			for (int i = 0; i < 24; i++)
				Input(20, 15, false, Keys.A);
			Assert.Equal("a", box.Text);
			// The 25th update, 240 ms after the press, gives the first repeat. The next three
			// updates add exactly one more.
			Input(20, 15, false, Keys.A);
			Assert.Equal("aa", box.Text);
			for (int i = 0; i < 3; i++)
				Input(20, 15, false, Keys.A);
			Assert.Equal("aaa", box.Text);
		}
	}
}
