using Microsoft.Xna.Framework.Input;

namespace RENMETIX.XNA
{
	/* The mouse as the controls see it: each button state compares the state read on this update with the one read on the
	 * update before, so a control can tell a press or release that just happened from a button that is simply held or up. */
	public class EnhancedMouseState
	{
		MouseState previous;
		MouseState current;

		public void UpdateState()
		{
			UpdateState(Microsoft.Xna.Framework.Input.Mouse.GetState());
		}

		public void UpdateState(MouseState theState)
		{
			previous = current;
			current = theState;
		}

		public int X { get { return current.X; } }
		public int Y { get { return current.Y; } }
		public EnhancedButtonState LeftButton { get { return compare(previous.LeftButton, current.LeftButton); } }
		public EnhancedButtonState RightButton { get { return compare(previous.RightButton, current.RightButton); } }
		public EnhancedButtonState MiddleButton { get { return compare(previous.MiddleButton, current.MiddleButton); } }

		static EnhancedButtonState compare(ButtonState before, ButtonState now)
		{
			if (now == ButtonState.Pressed)
				return before == ButtonState.Pressed ? EnhancedButtonState.PRESSED : EnhancedButtonState.JUST_PRESSED;
			return before == ButtonState.Pressed ? EnhancedButtonState.JUST_RELEASED : EnhancedButtonState.RELEASED;
		}
	}
}
