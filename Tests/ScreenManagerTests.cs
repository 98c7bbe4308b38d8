using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using RENMETIX.XNA;
using Xunit;

namespace Tests
{
	public class ScreenManagerTests : GameTest
	{
		public ScreenManagerTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void TakeScreenshotWritesTheNextFreeFile()
		{
			string old = Directory.GetCurrentDirectory();
			string dir = Directory.CreateTempSubdirectory().FullName;
			Directory.SetCurrentDirectory(dir);
			try
			{
				manager.TakeScreenshot();
				manager.Draw(fx.SpriteBatch, Frame);
				for (int i = 0; i < 100 && !(File.Exists("screenshot000.png") && new FileInfo("screenshot000.png").Length > 100); i++)
				{
					// What the game loop does after each frame: run the work other threads queued for this one.
					typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading").GetMethod("Run", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
					Thread.Sleep(50);
				}
				Assert.True(new FileInfo("screenshot000.png").Length > 100);
			}
			finally
			{
				Directory.SetCurrentDirectory(old);
			}
		}
	}
}
