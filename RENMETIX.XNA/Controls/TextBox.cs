/*
 * A single-line editable text field that draws a sunken box, the visible slice of its text, and a
 * blinking caret while its container gives it focus. Keys arrive through OnKeyDown, which edits
 * once and arms a repeat timer; Update then re-runs the same edit while that key stays held.
 * handleKeyDown changes text and cursorLocation, then moves textLeftEdge so the caret stays in
 * view, and Draw renders from textLeftEdge onward. Timing follows the Windows caret blink time and
 * the keyboard delay and speed settings.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

/**
 * This implements a text box.
 */
namespace RENMETIX.XNA.Controls
{
	public class TextBox : Control
	{
		/// <summary>
		/// Index of the first character shown; kept at or below cursorLocation so the caret
		/// substring in Draw has a non-negative length.
		/// </summary>
		private int textLeftEdge;
		/// <summary>
		/// Insertion index into text, from 0 to text.Length.
		/// </summary>
		private int cursorLocation;
		private string text = "";
		/// <summary>
		/// KeyboardDelay is a 0 to 3 setting; here each step is 250 ms, so 2 waits 500 ms before
		/// the first repeat.
		/// </summary>
		private TimeSpan keyRepeatCounter = TimeSpan.FromMilliseconds(System.Windows.Forms.SystemInformation.KeyboardDelay * 250);
		private Keys lastKeyPressed;
		private bool drawCursor = true;
		/// <summary>
		/// Time left until the caret toggles between shown and hidden.
		/// </summary>
		private TimeSpan cursorStateChangeCounter = TimeSpan.FromMilliseconds(System.Windows.Forms.SystemInformation.CaretBlinkTime);

		public TextBox() : base(0, 0, 100, 16) { }

		public TextBox(int x, int y, int w, int h) : base(x, y, w, h) { }

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				// Null becomes empty, and both indices return to 0 so neither can point past the
				// new text.
				text = value ?? "";
				cursorLocation = 0;
				textLeftEdge = 0;
			}
		}

		public override void Update(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard)
		{
			cursorStateChangeCounter -= deltaTime;
			if (cursorStateChangeCounter <= TimeSpan.Zero)
			{
				// Adding the period instead of resetting keeps leftover time, so a long frame does
				// not stretch the blink cycle.
				drawCursor = !drawCursor;
				cursorStateChangeCounter += TimeSpan.FromMilliseconds(System.Windows.Forms.SystemInformation.CaretBlinkTime);
			}
			// Repeats only the latest key from OnKeyDown and only while it is still held;
			// releasing it freezes the counter until a new press rearms it.
			if (theKeyboard.IsKeyDown(lastKeyPressed))
			{
				keyRepeatCounter -= deltaTime;
				if (keyRepeatCounter <= TimeSpan.Zero)
				{
					handleKeyDown(theKeyboard, lastKeyPressed);
					// KeyboardSpeed runs 0 to 31, so the gap is 1000 / (speed + 2.5) ms: 0 gives
					// 400 ms, 31 gives about 30 ms.
					keyRepeatCounter += TimeSpan.FromMilliseconds(1000 / (System.Windows.Forms.SystemInformation.KeyboardSpeed + 2.5f));
				}
			}
			base.Update(deltaTime, theMouse, theKeyboard);
		}

		public override void Draw(SpriteBatch spriteBatch, Color tint)
		{
			Primitives2D.FillRectangle(spriteBatch, Rect, ColorPalette.ApplyTint(ColorPalette.ControlLightLight, tint));
			Draw3DBorder(spriteBatch, Rect, true, ColorPalette.ControlLight, ColorPalette.ControlDark, tint);

			// Starts at the scroll offset, then drops characters from the end until the slice fits
			// inside the box minus 4 px padding on each side.
			string printableText = text.Substring(textLeftEdge);
			Vector2 textSize = Fonts.ControlFont.MeasureString(printableText);
			while (textSize.X > Rect.Width - 8)
			{
				printableText = printableText.Substring(0, printableText.Length - 1);
				textSize = Fonts.ControlFont.MeasureString(printableText);
			}
			spriteBatch.DrawString(Fonts.ControlFont, printableText, LocationAbs + new Vector2(4, 0), ColorPalette.ApplyTint(ColorPalette.ControlText, tint));
			// The caret's x is the measured width of the visible text before the cursor, plus the
			// same 4 px left padding used for the text.
			if( container.HasFocus(this) && drawCursor )
			{
				Vector2 cursor = Fonts.ControlFont.MeasureString(text.Substring(textLeftEdge, cursorLocation - textLeftEdge));
				Primitives2D.DrawLine(spriteBatch, Rect.X + cursor.X + 4, Rect.Y + 2, Rect.X + cursor.X + 4, Rect.Y + Rect.Height - 2, ColorPalette.ApplyTint(ColorPalette.ControlText, tint));
			}
		}

		protected override void OnMouseDown(EnhancedMouseState theMouse, MouseButton theMouseButton, ref bool handled)
		{
			// A click restarts the blink with the caret shown and marks the event handled before
			// passing it on.
			drawCursor = true;
			cursorStateChangeCounter = TimeSpan.FromMilliseconds(System.Windows.Forms.SystemInformation.CaretBlinkTime);
			handled = true;
			base.OnMouseDown(theMouse, theMouseButton, ref handled);
		}

		protected override void OnKeyDown(EnhancedKeyboardState theKeyboard, Keys key)
		{
			// The key acts at once; it is then remembered and the delay restarted, so Update
			// repeats it only after the initial wait.
			handleKeyDown(theKeyboard, key);
			lastKeyPressed = key;
			keyRepeatCounter = TimeSpan.FromMilliseconds(System.Windows.Forms.SystemInformation.KeyboardDelay * 250);
			base.OnKeyDown(theKeyboard, key);
		}

		private void handleKeyDown(EnhancedKeyboardState theKeyboard, Keys key)
		{
			// Any key, even one with no effect, restarts the blink so the caret stays visible
			// while typing.
			drawCursor = true;
			cursorStateChangeCounter = TimeSpan.FromMilliseconds(System.Windows.Forms.SystemInformation.CaretBlinkTime);
			char? printableChar = getPrintable(theKeyboard, key);
			if (printableChar != null)
			{
				// Inserts at the caret: text "abd" with cursor 2 and 'c' gives "abcd" with cursor
				// 3.
				text = text.Substring(0, cursorLocation) + printableChar + text.Substring(cursorLocation, text.Length - cursorLocation);
				cursorLocation++;
			}
			else switch (key)
				{
					case Keys.Delete:
						if (cursorLocation < text.Length)
						{
							// Removes the character after the caret; the caret stays put.
							text = text.Substring(0, cursorLocation) + text.Substring(cursorLocation + 1, text.Length - (cursorLocation + 1));
						}
						break;
					case Keys.Back:
						if (cursorLocation > 0)
						{
							// Removes the character before the caret and moves the caret back onto
							// the join.
							text = text.Substring(0, cursorLocation - 1) + text.Substring(cursorLocation, text.Length - cursorLocation);
							cursorLocation--;
						}
						break;
					case Keys.Left:
						if (cursorLocation > 0)
						{
							cursorLocation--;
						}
						break;
					case Keys.Right:
						if (cursorLocation < text.Length)
						{
							cursorLocation++;
						}
						break;
					case Keys.Home:
						cursorLocation = 0;
						break;
					case Keys.End:
						cursorLocation = text.Length;
						break;
					default:
						// Other non-printable keys are only written to the console.
						Console.WriteLine("" + key);
						break;
				}
			// Scrolls left so up to 3 characters before the caret stay visible: cursor 5 with left
			// edge 4 moves the edge to 2.
			if (cursorLocation - 3 < textLeftEdge)
			{
				textLeftEdge = Math.Max(0, cursorLocation - 3);
			}
			Vector2 textSize = Fonts.ControlFont.MeasureString(text.Substring(textLeftEdge, cursorLocation - textLeftEdge));
			// Then scrolls right one character at a time until the text from the left edge to the
			// caret fits inside the padded width.
			while (textSize.X > Rect.Width - 8)
			{
				textLeftEdge++;
				textSize = Fonts.ControlFont.MeasureString(text.Substring(textLeftEdge, cursorLocation - textLeftEdge));
			}
		}

		/// <summary>
		/// Turns a key into the character it types, or null when it types nothing. Shift on either
		/// side picks the shifted symbol; numpad digits type only with Num Lock on, while the
		/// numpad operators always type.
		/// </summary>
		private static char? getPrintable(EnhancedKeyboardState theKeyboard, Keys key)
		{
			bool isUpper = theKeyboard.IsKeyDown(Keys.LeftShift) || theKeyboard.IsKeyDown(Keys.RightShift);
			bool isNumLock = theKeyboard.NumLock;
			switch (key)
			{
				case Keys.A:
					return isUpper ? 'A' : 'a';
				case Keys.B:
					return isUpper ? 'B' : 'b';
				case Keys.C:
					return isUpper ? 'C' : 'c';
				case Keys.D:
					return isUpper ? 'D' : 'd';
				case Keys.E:
					return isUpper ? 'E' : 'e';
				case Keys.F:
					return isUpper ? 'F' : 'f';
				case Keys.G:
					return isUpper ? 'G' : 'g';
				case Keys.H:
					return isUpper ? 'H' : 'h';
				case Keys.I:
					return isUpper ? 'I' : 'i';
				case Keys.J:
					return isUpper ? 'J' : 'j';
				case Keys.K:
					return isUpper ? 'K' : 'k';
				case Keys.L:
					return isUpper ? 'L' : 'l';
				case Keys.M:
					return isUpper ? 'M' : 'm';
				case Keys.N:
					return isUpper ? 'N' : 'n';
				case Keys.O:
					return isUpper ? 'O' : 'o';
				case Keys.P:
					return isUpper ? 'P' : 'p';
				case Keys.Q:
					return isUpper ? 'Q' : 'q';
				case Keys.R:
					return isUpper ? 'R' : 'r';
				case Keys.S:
					return isUpper ? 'S' : 's';
				case Keys.T:
					return isUpper ? 'T' : 't';
				case Keys.U:
					return isUpper ? 'U' : 'u';
				case Keys.V:
					return isUpper ? 'V' : 'v';
				case Keys.W:
					return isUpper ? 'W' : 'w';
				case Keys.X:
					return isUpper ? 'X' : 'x';
				case Keys.Y:
					return isUpper ? 'Y' : 'y';
				case Keys.Z:
					return isUpper ? 'Z' : 'z';
				case Keys.D0:
					return isUpper ? ')' : '0';
				case Keys.D1:
					return isUpper ? '!' : '1';
				case Keys.D2:
					return isUpper ? '@' : '2';
				case Keys.D3:
					return isUpper ? '#' : '3';
				case Keys.D4:
					return isUpper ? '$' : '4';
				case Keys.D5:
					return isUpper ? '%' : '5';
				case Keys.D6:
					return isUpper ? '^' : '6';
				case Keys.D7:
					return isUpper ? '&' : '7';
				case Keys.D8:
					return isUpper ? '*' : '8';
				case Keys.D9:
					return isUpper ? '(' : '9';
				case Keys.NumPad0:
					return isNumLock ? '0' : null;
				case Keys.NumPad1:
					return isNumLock ? '1' : null;
				case Keys.NumPad2:
					return isNumLock ? '2' : null;
				case Keys.NumPad3:
					return isNumLock ? '3' : null;
				case Keys.NumPad4:
					return isNumLock ? '4' : null;
				case Keys.NumPad5:
					return isNumLock ? '5' : null;
				case Keys.NumPad6:
					return isNumLock ? '6' : null;
				case Keys.NumPad7:
					return isNumLock ? '7' : null;
				case Keys.NumPad8:
					return isNumLock ? '8' : null;
				case Keys.NumPad9:
					return isNumLock ? '9' : null;
				case Keys.Decimal:
					return '.';
				case Keys.OemPeriod:
					return isUpper ? '>' : '.';
				case Keys.OemComma:
					return isUpper ? '<' : ',';
				case Keys.Space:
					return ' ';
				case Keys.Add:
					return '+';
				case Keys.Divide:
					return '/';
				case Keys.Multiply:
					return '*';
				case Keys.Subtract:
					return '-';
				case Keys.OemPlus:
					return isUpper ? '+' : '=';
				case Keys.OemMinus:
					return isUpper ? '_' : '-';
				case Keys.OemBackslash:
					return '\\';
				case Keys.OemOpenBrackets:
					return isUpper ? '{' : '[';
				case Keys.OemCloseBrackets:
					return isUpper ? '}' : ']';
				case Keys.Oem8:
					return '8';
				case Keys.OemPipe:
					return isUpper ? '|' : '\\';
				case Keys.OemQuestion:
					return isUpper ? '?' : '/';
				case Keys.OemQuotes:
					return isUpper ? '"' : '\'';
				case Keys.OemTilde:
					return isUpper ? '~' : '`';
			}
			// Null sends handleKeyDown on to its editing-key switch.
			return null;
		}
	}
}
