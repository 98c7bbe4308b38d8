/*
 * Event data for mouse events: the mouse state at the time and, for button events, which button.
 * Both are fixed by the constructor.
 */
using System;

namespace RENMETIX.XNA.Events
{
	public class MouseEventArgs : EventArgs
	{
		public MouseEventArgs(EnhancedMouseState theMouse)
		{
			Mouse = theMouse;
		}
		#region Public Properties

		public EnhancedMouseState Mouse { get; private set; }
		#endregion
	}

	public class MouseButtonEventArgs : MouseEventArgs
	{
		public MouseButtonEventArgs(EnhancedMouseState theMouse, MouseButton theButton)
			: base(theMouse)
		{
			MouseButton = theButton;
		}
		#region Public Properties

		public MouseButton MouseButton { get; private set; }
		#endregion

	}


}
