using System;
using Microsoft.Xna.Framework.Graphics;

using RENMETIX.XNA.Controls;


namespace RENMETIX.XNA
{
	/* The simplest possible interface for what needs to be done in any screen transition.  Every access flows through the ScreenManager.  When the
	 * ScreenManager needs 2 screens to transition during SwitchScreens(), I first have it call the Reset() method of the ScreenTransition object to
	 * make sure it starts off on the right foot, then calls the Update() method of ScreenTransition to make sure it's doing what it's supposed to do.
	 * (There is some dual-screen state management with Update() that has to do with which screen accepts input, which changes at a different point in
	 * time than other things.)  Finally, it calls the Draw() method to figure out how to draw the "in-between" frames that happen every Draw() during
	 * the Transition period. */

	internal abstract class ScreenTransition
	{
        #region Public Methods

		public abstract void Reset();
		public abstract bool Update(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard, Screen away, Screen toward);
		public abstract void Draw(SpriteBatch spriteBatch, TimeSpan deltaTime, Screen away, Screen toward);

		#endregion
	}
}
