using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RENMETIX.XNA;
using RENMETIX.XNA.Controls;
using Xunit;

namespace Tests
{
	/* One game window for all tests: its GraphicsDevice, made by the first RunOneFrame, and the toolkit's fonts. */
	public class GameFixture : IDisposable
	{
		public readonly Game Game = new Game();
		public readonly GraphicsDeviceManager Graphics;
		public readonly SpriteBatch SpriteBatch;

		public GameFixture()
		{
			Graphics = new GraphicsDeviceManager(Game);
			Game.Content.RootDirectory = "Content";
			Game.RunOneFrame();
			SpriteBatch = new SpriteBatch(Game.GraphicsDevice);
			Fonts.Initialize(Game.Content);
		}

		public void Dispose()
		{
			Game.Dispose();
		}
	}

	[CollectionDefinition("game")]
	public class GameCollection : ICollectionFixture<GameFixture> { }

	/* A screen that counts what the ScreenManager and the fade call on it. */
	public class TestScreen : Screen
	{
		public int Loads, Unloads, Updates, Draws, Toward, Away;
		public Color LastTint;

		public TestScreen(ScreenManager theScreenManager) : base(theScreenManager) { }

		public override void LoadContent(SpriteBatch spriteBatch, ContentManager content) { Loads++; }
		public override void UnloadContent() { Unloads++; }
		public override void Update(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard)
		{
			Updates++;
			base.Update(deltaTime, theMouse, theKeyboard);
		}
		public override void Draw(SpriteBatch spriteBatch, Color tint)
		{
			Draws++;
			LastTint = tint;
			base.Draw(spriteBatch, tint);
		}
		protected override void StartTransitionToward(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard) { Toward++; }
		protected override void StartTransitionAway(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard) { Away++; }
	}

	public class TestHud : HUD
	{
		public TestHud(ScreenManager theScreenManager) : base(theScreenManager) { }
		public double FrameRate { get { return CurrentFrameRate; } }
	}

	/* Each test gets a fresh ScreenManager with one current screen, and feeds it input as the manager would. */
	[Collection("game")]
	public abstract class GameTest
	{
		protected readonly GameFixture fx;
		protected readonly ScreenManager manager;
		protected readonly TestScreen screen;
		protected readonly EnhancedMouseState mouse = new EnhancedMouseState();
		protected readonly EnhancedKeyboardState keyboard = new EnhancedKeyboardState();
		protected static readonly TimeSpan Frame = TimeSpan.FromMilliseconds(10);

		protected GameTest(GameFixture theFixture)
		{
			fx = theFixture;
			manager = new ScreenManager(fx.Game, fx.Graphics);
			screen = new TestScreen(manager);
			manager.AddScreen("main", screen);
		}

		/* One update of the screen with the mouse at (x, y), the left button down or up, and the given keys held. */
		protected void Input(int x, int y, bool left = false, params Keys[] keys)
		{
			ButtonState button = left ? ButtonState.Pressed : ButtonState.Released;
			mouse.UpdateState(new MouseState(x, y, 0, button, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released));
			keyboard.UpdateState(new KeyboardState(keys));
			screen.Update(Frame, mouse, keyboard);
		}

		protected void Click(int x, int y)
		{
			Input(x, y);
			Input(x, y, true);
			Input(x, y);
		}

		protected void Type(int x, int y, params Keys[] keys)
		{
			Input(x, y, false, keys);
			Input(x, y);
		}

		/* Draws, with a white tint, into an 800x480 target cleared to white and returns its pixels, row by row. */
		protected Color[] Render(Action<SpriteBatch, Color> draw)
		{
			GraphicsDevice device = fx.Game.GraphicsDevice;
			using (RenderTarget2D target = new RenderTarget2D(device, 800, 480))
			{
				device.SetRenderTarget(target);
				device.Clear(Color.White);
				fx.SpriteBatch.Begin();
				try
				{
					draw(fx.SpriteBatch, Color.White);
				}
				finally
				{
					// Ended even when the draw throws, so one failing draw does not fail the tests after it.
					fx.SpriteBatch.End();
					device.SetRenderTarget(null);
				}
				Color[] pixels = new Color[800 * 480];
				target.GetData(pixels);
				return pixels;
			}
		}

		protected static Color At(Color[] pixels, int x, int y)
		{
			return pixels[y * 800 + x];
		}
	}
}
