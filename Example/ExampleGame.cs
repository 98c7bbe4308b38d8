using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RENMETIX.XNA;

namespace Example
{
	/* The game that sets the toolkit going: it makes the ScreenManager, adds the screens (the first one added is the one
	 * shown), sets the frame rate HUD behind them and hands the manager every update and draw. */
	public class ExampleGame : Game
	{
		readonly GraphicsDeviceManager graphics;
		SpriteBatch spriteBatch;
		ScreenManager screenManager;

		public ExampleGame()
		{
			graphics = new GraphicsDeviceManager(this);
			Content.RootDirectory = "Content";
			IsMouseVisible = true;
		}

		protected override void LoadContent()
		{
			spriteBatch = new SpriteBatch(GraphicsDevice);
			Fonts.Initialize(Content);
			screenManager = new ScreenManager(this, graphics);
			screenManager.AddScreen("main", new MainScreen(screenManager));
			screenManager.AddScreen("second", new SecondScreen(screenManager));
			screenManager.AddScreen("hud", new FrameRateHud(screenManager));
			screenManager.SetBackground("hud");
			screenManager.LoadContent(spriteBatch, Content);
		}

		protected override void UnloadContent()
		{
			screenManager.UnloadContent();
		}

		protected override void Update(GameTime gameTime)
		{
			screenManager.Update(gameTime.ElapsedGameTime);
			base.Update(gameTime);
		}

		protected override void Draw(GameTime gameTime)
		{
			GraphicsDevice.Clear(Color.CornflowerBlue);
			screenManager.Draw(spriteBatch, gameTime.ElapsedGameTime);
			base.Draw(gameTime);
		}

		static void Main()
		{
			// The sprite XML names its image relative to the game's folder, and screenshots are written there too.
			Directory.SetCurrentDirectory(AppContext.BaseDirectory);
			using (ExampleGame game = new ExampleGame())
				game.Run();
		}
	}
}
