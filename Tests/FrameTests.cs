/*
 * Tests of Frame reading from XML. The test writes a PNG to a temporary folder, then reads two
 * frame elements that name it, with one texture dictionary shared between them.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNASpriteLib;
using Xunit;

namespace Tests
{
	public class FrameTests : GameTest
	{
		public FrameTests(GameFixture theFixture) : base(theFixture) { }

		[Fact]
		public void FramesReadTheirImageOnceWithAnchorAndRectangle()
		{
			string image = Path.Combine(Directory.CreateTempSubdirectory().FullName, "sprite.png");
			using (Texture2D texture = ButtonTests.TwoColours(fx.Game.GraphicsDevice))
			using (FileStream file = File.Create(image))
				texture.SaveAsPng(file, 20, 10);
			XmlDocument xml = new XmlDocument();
			// The second frame spells its anchor element with a capital A and gives a non-numeric
			// x in its rectangle.
			xml.LoadXml("<frames><frame image='" + image + "'><anchor x='8' y='16'/><rectangle x='1' y='2' w='3' h='4'/></frame>"
				+ "<frame image='" + image + "'><Anchor x='1' y='1'/><rectangle x='one' y='2' w='3' h='4'/></frame></frames>");
			Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

			Frame first = new Frame(xml.DocumentElement.ChildNodes[0], fx.Game.GraphicsDevice, textures);
			Frame second = new Frame(xml.DocumentElement.ChildNodes[1], fx.Game.GraphicsDevice, textures);

			Assert.Equal(20, first.Texture.Width);
			// The shared dictionary means the image is read once: one entry, and the same texture
			// in both frames.
			Assert.Same(first.Texture, second.Texture);
			Assert.Single(textures);
			Assert.Equal(new Rectangle(1, 2, 3, 4), first.Rect);
			// A rectangle with an unreadable number leaves Rect empty, while the capitalised
			// Anchor is still read.
			Assert.Equal(Rectangle.Empty, second.Rect);
			Assert.Equal(new Vector2(1, 1), second.Anchor);
			// TopLeft subtracts the anchor: (100 - 8, 50 - 16) = (92, 34).
			Assert.Equal(new Vector2(92, 34), first.TopLeft(new Vector2(100, 50)));
		}
	}
}
