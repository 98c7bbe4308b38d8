using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using RENMETIX.XNA.Controls;

namespace RENMETIX.XNA
{
	/* The ScreenManager manages a list of screens and the switching between them.  Only one screen is current at any given time, and it is
	 * where all the action takes place.  There is an option to have a background screen running, but we never switch to it.  Screen
	 * switching is kicked off by a simple call at any time:  SwitchScreens(string).  Once this happens, the ScreenManager will update
	 * the transition until it returns false to indicate the switching is complete. */
	public class ScreenManager
	{
		Dictionary<string, Screen> screens = new Dictionary<string, Screen> ();
		readonly Game game;
		readonly GraphicsDeviceManager graphics;
		Screen backgroundScreen;
		Screen currentScreen;
		Screen previousScreen;
		bool transitioning;
		readonly EnhancedMouseState mouse = new EnhancedMouseState ();
		readonly EnhancedKeyboardState keyboard = new EnhancedKeyboardState ();
		bool screenshotRequested = false;
		RenderTarget2D screenshotRenderTarget;

		// Anything new we want to do during transitioning goes here.
		ScreenTransition transition;
		
		public ScreenManager(Game theGame, GraphicsDeviceManager theGraphics)
		{
			this.game = theGame;
			this.graphics = theGraphics;
			this.transition = new FadeTransition();
		}
		public Viewport Viewport { get { return graphics.GraphicsDevice.Viewport; } }
		public GraphicsDevice GraphicsDevice { get { return graphics.GraphicsDevice; } }
		public virtual void LoadContent(SpriteBatch spriteBatch, ContentManager content)
		{
			foreach (Screen screen in screens.Values)
				screen.LoadContent(spriteBatch, content);
		}
		public virtual void UnloadContent()
		{
			foreach (Screen screen in screens.Values)
				screen.UnloadContent();
		}

		public void Update(System.TimeSpan deltaTime)
		{
			mouse.UpdateState();
			keyboard.UpdateState();

			if (backgroundScreen != null)
			   backgroundScreen.Update(deltaTime, mouse, keyboard);

			if (transitioning)
				transitioning = transition.Update(deltaTime, mouse, keyboard, previousScreen, currentScreen);
				
			if (!transitioning)
				currentScreen.Update(deltaTime, mouse, keyboard);
		}

		public void Draw(SpriteBatch spriteBatch, System.TimeSpan deltaTime)
		{
			if (transitioning)
				screenshotRequested = false;
			if (screenshotRequested)
			{
				screenshotRenderTarget = new RenderTarget2D(this.GraphicsDevice, this.Viewport.Width, this.Viewport.Height, false, SurfaceFormat.Color, DepthFormat.Depth24Stencil8);
				this.GraphicsDevice.SetRenderTarget(screenshotRenderTarget);
			}

			for (int x = 0, passes = (screenshotRequested ? 2 : 1); x < passes; x++)
			{
				if (transitioning)
				{
					spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
					if (backgroundScreen != null)
						backgroundScreen.Draw(spriteBatch, Color.White);
					transition.Draw(spriteBatch, deltaTime, previousScreen, currentScreen);
					spriteBatch.End();
				}
				else
				{
					spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
					if (backgroundScreen != null)
						backgroundScreen.Draw(spriteBatch, Color.White);
					currentScreen.Draw(spriteBatch, Color.White);
					spriteBatch.End();
				}

				if (screenshotRequested)
				{
					this.GraphicsDevice.SetRenderTarget(null);
					System.Threading.Thread thread = new System.Threading.Thread(saveScreenshotFile);
					thread.Start(screenshotRenderTarget);
					screenshotRequested = false;
				}
			}
		}

		public bool IsTransitioning { get { return transitioning; } }
		public EnhancedMouseState Mouse { get { return mouse;  } }
		public EnhancedKeyboardState Keyboard { get { return keyboard; } }

		public void Exit()
		{
			game.Exit();
		}

		/* Adding screens and screen transition management is straightforward, but SwitchScreens is special: it kicks off the transition
		 * and sets things up for the transition effect to get underway the next Update() call. */
		public void AddScreen(string name, Screen screen)
		{
			screens.Add(name.ToLower(), screen);
			// By definition, the first screen you add will be the first one you see (i.e. "current") unless you are planning on creating
			// a "current" screen post-construction.
			if (screens.Count == 1)
				this.currentScreen = screen;
		}

		public void TakeScreenshot()
		{
			screenshotRequested = true;
		}

		static string nextScreenshotFile()
		{
			int fileNum = 0;
			while (System.IO.File.Exists("screenshot" + fileNum.ToString("D3") + ".png"))
				fileNum++;
			return "screenshot" + fileNum.ToString("D3") + ".png";
		}

		private void saveScreenshotFile(object param)
		{
			RenderTarget2D target = param as RenderTarget2D;
			if (target != null)
			{
				using (System.IO.FileStream fs = new System.IO.FileStream(nextScreenshotFile(), System.IO.FileMode.OpenOrCreate))
				{
					target.SaveAsPng(fs, this.Viewport.Width, this.Viewport.Height);
					fs.Flush();
				}
				target.Dispose();
			}
		}

		public void SwitchScreens(string name)
		{
		   System.Diagnostics.Debug.Assert(screens.ContainsKey(name.ToLower()), "There is no screen by that name!");
		   if (currentScreen != screens[name.ToLower()]) // Only do it if we switch from one to the other!
		   {
				previousScreen = currentScreen;
		        currentScreen = screens[name.ToLower()];
				transitioning = true;
				transition.Reset();
			}
		}

		public void SetBackground(string name)
		{
			if (name != null)
			{
				System.Diagnostics.Debug.Assert(screens.ContainsKey(name.ToLower()), "There is no screen by that name!");
				backgroundScreen = screens[name.ToLower()];
			}
			else
				backgroundScreen = null;
		}

		public bool HasFocus(Screen screen)
		{
			return (currentScreen == screen);
		}
	}
}
