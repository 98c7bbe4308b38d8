using System.Linq;
using Microsoft.Xna.Framework.Input;

namespace RENMETIX.XNA
{
	/* The keyboard as the controls see it: the keys read on this update are compared with those read on the update before, so
	 * a control is told of each key once when it goes down and once when it comes up. */
	public class EnhancedKeyboardState
	{
		KeyboardState previous;
		KeyboardState current;

		public void UpdateState()
		{
			UpdateState(Microsoft.Xna.Framework.Input.Keyboard.GetState());
		}

		public void UpdateState(KeyboardState theState)
		{
			previous = current;
			current = theState;
		}

		public Keys[] GetJustPressedKeys()
		{
			return current.GetPressedKeys().Where(previous.IsKeyUp).ToArray();
		}

		public Keys[] GetJustReleasedKeys()
		{
			return previous.GetPressedKeys().Where(current.IsKeyUp).ToArray();
		}

		public bool IsKeyDown(Keys theKey)
		{
			return current.IsKeyDown(theKey);
		}

		public bool NumLock { get { return current.NumLock; } }
	}
}
