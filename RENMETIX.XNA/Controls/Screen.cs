/*
 * A container sized to the whole viewport, which a ScreenManager drives through normal updates and
 * transitions. Normal Update feeds mouse and then keyboard input to this screen before updating
 * its children. The transition updates flip isInFocus, so StartTransitionAway and
 * StartTransitionToward run only on the first frame of each transition. HasFocus passes focus to
 * the first child only.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace RENMETIX.XNA.Controls
{
	/**
	 * This is a panel that occupies the entire game screen.
	 */
	public abstract class Screen : Container
	{
		private readonly ScreenManager screenManager;
		protected bool isInFocus = false;

		/// <summary>
		/// Size is taken from the viewport once, at construction.
		/// </summary>
		protected Screen(ScreenManager theScreenManager) : base(0, 0, theScreenManager.Viewport.Width, theScreenManager.Viewport.Height)
		{
			// We can't change the width and height, so I don't declare a size event handler
			this.screenManager = theScreenManager;
		}

		public virtual void LoadContent(SpriteBatch spriteBatch, ContentManager content) { }
		public virtual void UnloadContent() { }

		public override void Update(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard)
		{
			bool handled = false;
			HandleMouseActions(deltaTime, theMouse, ref handled);
			HandleKeyboardActions(deltaTime, theKeyboard);

			base.Update(deltaTime, theMouse, theKeyboard);
		}

		protected internal virtual void StartTransitionAway(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard)
		{
		}

		protected internal virtual void UpdateTransitionAway(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard, float percentComplete)
		{
			if (isInFocus)
			{
				isInFocus = false;
				StartTransitionAway(deltaTime, theMouse, theKeyboard);
			}
			// Calls the container's update directly, so this screen's mouse and keyboard handlers
			// do not run while it transitions away.
			base.Update(deltaTime, theMouse, theKeyboard);
		}

		protected internal virtual void StartTransitionToward(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard)
		{
		}

		protected internal virtual void UpdateTransitionToward(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard, float percentComplete)
		{
			if (!isInFocus)
			{
				isInFocus = true;
				StartTransitionToward(deltaTime, theMouse, theKeyboard);
			}
			// Unlike the away path, this runs the full Update, so the incoming screen already
			// handles input.
			Update(deltaTime, theMouse, theKeyboard);
		}

		protected ScreenManager  ScreenMan { get { return screenManager; } }
		public override Vector2 LocationAbs { get { return new Vector2(0, 0); } }

		public override bool HasFocus(Control control)
		{
			// Only the first child in controls can hold focus, and only while the manager focuses
			// this screen; a null or empty list gives false.
			return ScreenMan.HasFocus(this) && controls != null && controls.Count > 0 && controls[0] == control;
		}
	}
}
