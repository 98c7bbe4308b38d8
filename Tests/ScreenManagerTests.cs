/*
 * Tests of ScreenManager: fonts, which screen is current, content loading, the two-second fade
 * between screens, the frame rate HUD and screenshots. Each test uses the fresh manager from
 * GameTest, where "main" is the current screen.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RENMETIX.XNA;
using Xunit;

namespace Tests
{
	public class ScreenManagerTests : GameTest
	{
		public ScreenManagerTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void InitializeLoadsBothFonts()
		{
			// The fonts are nulled first, so the asserts prove that Initialize sets them again.
			Fonts.ControlFont = null;
			Fonts.CreditsFont = null;
			Fonts.Initialize(fx.Game.Content);
			Assert.NotNull(Fonts.ControlFont);
			Assert.True(Fonts.CreditsFont.LineSpacing > Fonts.ControlFont.LineSpacing);
		}

		[Fact]
		public void FirstAddedScreenIsCurrentAndContentReachesEveryScreen()
		{
			// Adding a second screen leaves the first one added as the current screen.
			TestScreen second = new TestScreen(manager);
			manager.AddScreen("second", second);
			Assert.True(manager.HasFocus(screen));
			Assert.False(manager.HasFocus(second));

			manager.LoadContent(fx.SpriteBatch, fx.Game.Content);
			manager.UnloadContent();
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { screen.Loads, second.Loads, screen.Unloads, second.Unloads });
		}

		[Fact]
		public void SwitchScreensFadesForTwoSecondsThenTheNewScreenTakesTheInput()
		{
			TestScreen second = new TestScreen(manager);
			manager.AddScreen("second", second);
			TimeSpan half = TimeSpan.FromSeconds(0.5);

			// Names match whatever their case: "Main" is already current and starts no fade, while
			// "Second" finds "second".
			manager.SwitchScreens("Main");
			Assert.False(manager.IsTransitioning);

			manager.SwitchScreens("Second");
			// Half a second into the two-second fade, the incoming screen is drawn at a tint of
			// 0.25 and the outgoing one at 0.75.
			manager.Update(half);
			manager.Draw(fx.SpriteBatch, half);
			Assert.Equal(Color.White * 0.25f, second.LastTint);
			Assert.Equal(Color.White * 0.75f, screen.LastTint);
			manager.Update(half);
			manager.Update(half);
			Assert.True(manager.IsTransitioning);
			manager.Update(half);
			Assert.False(manager.IsTransitioning);
			Assert.True(manager.HasFocus(second));
			// The incoming screen is updated during all four fade updates and the one after; the
			// outgoing screen is never updated.
			manager.Update(half);
			Assert.Equal(5, second.Updates);
			Assert.Equal(0, screen.Updates);
			Assert.Equal(1, second.Toward);

			// On the way back, Away and Toward each run once, and main takes all four fade
			// updates.
			manager.SwitchScreens("main");
			for (int i = 0; i < 4; i++)
				manager.Update(half);
			Assert.Equal(new[] { 1, 1, 4 }, new[] { second.Away, screen.Toward, screen.Updates });
		}

		[Fact]
		public void BackgroundHudCountsTheFramesDrawnInEachQuarterSecondTimesFour()
		{
			TestHud hud = new TestHud(manager);
			manager.AddScreen("hud", hud);
			manager.SetBackground("hud");

			// The HUD in the background does not stop the current screen being drawn each time.
			// After 0.3 s the 5 frames counted give 5 × 4 = 20.
			for (int i = 0; i < 5; i++)
				manager.Draw(fx.SpriteBatch, Frame);
			manager.Update(TimeSpan.FromSeconds(0.3));
			Assert.Equal(20, hud.FrameRate);
			Assert.Equal(5, screen.Draws);

			manager.Draw(fx.SpriteBatch, Frame);
			manager.Draw(fx.SpriteBatch, Frame);
			// At 0.1 s the quarter second is not yet up, so the rate stays 20. By 0.3 s it is, and
			// the two frames give 2 × 4 = 8.
			manager.Update(TimeSpan.FromSeconds(0.1));
			Assert.Equal(20, hud.FrameRate);
			manager.Update(TimeSpan.FromSeconds(0.2));
			Assert.Equal(8, hud.FrameRate);
		}

		[Fact]
		public void TakeScreenshotWritesTheNextFreeFile()
		{
			string old = Directory.GetCurrentDirectory();
			// Screenshots go to the current directory, so the test works in an empty temporary one
			// and restores the old directory afterwards.
			Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
			try
			{
				// Numbering starts at 000; the second shot takes 001 because 000 exists.
				shoot("screenshot000.png");
				shoot("screenshot001.png");
				using (Texture2D shot = Texture2D.FromFile(fx.Game.GraphicsDevice, "screenshot000.png"))
					Assert.Equal(manager.Viewport.Width, shot.Width);
			}
			finally
			{
				Directory.SetCurrentDirectory(old);
			}
		}

		void shoot(string expected)
		{
			// TakeScreenshot only asks for one; the Draw after it is what produces the file.
			manager.TakeScreenshot();
			manager.Draw(fx.SpriteBatch, Frame);
			// Waits up to 100 rounds of 50 ms for the file to exist with some content.
			for (int i = 0; i < 100 && !(File.Exists(expected) && new FileInfo(expected).Length > 0); i++)
			{
				// What the game loop does after each frame: run the work other threads queued for this one.
				typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
				Thread.Sleep(50);
			}
			// An extra pause before the file is checked and later read back.
			Thread.Sleep(200);
			Assert.True(File.Exists(expected));
		}
	}
}
