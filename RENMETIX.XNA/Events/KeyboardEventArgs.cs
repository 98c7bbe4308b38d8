/*
 * Carries the keyboard state and the one key an event concerns; the setters are private, so the
 * constructor fixes both.
 */
using Microsoft.Xna.Framework.Input;

namespace RENMETIX.XNA.Events
{
	public class KeyboardEventArgs
	{
		private EnhancedKeyboardState keyboard;
		private Keys key;

		public KeyboardEventArgs(EnhancedKeyboardState theKeyboard, Keys theKey)
		{
			Keyboard = theKeyboard;
			Key = theKey;
		}

		public EnhancedKeyboardState Keyboard
		{
			get
			{
				return keyboard;
			}
			private set
			{
				keyboard = value;
			}
		}

		public Keys Key
		{
			get
			{
				return key;
			}
			private set
			{
				key = value;
			}
		}
	}
}
