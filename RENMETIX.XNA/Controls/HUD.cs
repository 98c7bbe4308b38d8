/*
 * Counts Draw calls and, every quarter second of Update time, converts the count into a
 * frames-per-second value that subclasses read through CurrentFrameRate.
 */
using System;

using Microsoft.Xna.Framework.Graphics;

namespace RENMETIX.XNA.Controls
{
	/**
	 * This implements a display of text over the game screen (optional FPS, time, whatever).
	 */
	public abstract class HUD : Screen
	{
		private int frameRate;
		private int frameCounter;
		private TimeSpan elapsedTime = TimeSpan.Zero;

		public HUD(ScreenManager theScreenManager) : base(theScreenManager) { }

		public override void Update(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard)
		{
			base.Update(deltaTime, theMouse, theKeyboard);
			elapsedTime += deltaTime;
			if (elapsedTime > TimeSpan.FromSeconds(.25))
			{
				// Subtracting rather than resetting keeps leftover time for the next window; 15
				// draws in one window gives 15 * 4 = 60.
				elapsedTime -= TimeSpan.FromSeconds(.25);
				frameRate = frameCounter * 4;
				frameCounter = 0;
			}
		}

		public override void Draw(SpriteBatch spriteBatch, Microsoft.Xna.Framework.Color tint)
		{
			frameCounter++;
			base.Draw(spriteBatch, tint);
		}

		protected double CurrentFrameRate
		{
			get
			{
				return frameRate;
			}
		}
	}
}
