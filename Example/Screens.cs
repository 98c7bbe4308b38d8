/*
 * Three screens for the example game. MainScreen builds its controls in LoadContent, around a
 * sprite frame read from sprites.xml, and SecondScreen builds its single Back button in its
 * constructor. FrameRateHud draws the frame rate. The Click handlers call ScreenMan to switch
 * between the screens registered as "main" and "second", to take a screenshot or to exit.
 * MainScreen's frame is set in LoadContent and read in Draw, so Draw needs LoadContent to have run
 * first.
 */
using System.Collections.Generic;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using RENMETIX.XNA;
using RENMETIX.XNA.Controls;
using XNASpriteLib;

namespace Example
{
	/* A form with one of each control, a second form to drag it against, a panel, and a sprite frame read from XML. */
	class MainScreen : Screen
	{
		Frame frame;

		public MainScreen(ScreenManager theScreenManager) : base(theScreenManager) { }

		public override void LoadContent(SpriteBatch spriteBatch, ContentManager content)
		{
			XmlDocument sprites = new XmlDocument();
			// A relative path, so it is looked up in the current directory.
			sprites.Load("sprites.xml");
			// The fresh, empty dictionary is the texture cache for this one frame; frames read
			// with a shared dictionary share their texture instead.
			frame = new Frame(sprites.DocumentElement.SelectSingleNode("frame"), ScreenMan.GraphicsDevice, new Dictionary<string, Texture2D>());

			Form form = new Form("RENMETIX.XNA", 20, 20, 360, 290);
			Button next = new Button("Second screen", 10, 10, 160, 24);
			next.Click += delegate { ScreenMan.SwitchScreens("second"); };
			form.AddControl(next);
			Button screenshot = new Button("Screenshot", 190, 10, 160, 24);
			screenshot.Click += delegate { ScreenMan.TakeScreenshot(); };
			form.AddControl(screenshot);
			form.AddControl(new Label("Click the box and type:", 10, 42, eAlignment.Left));
			form.AddControl(new TextBox(10, 62, 340, 18));
			ListBox list = new ListBox(16, 10, 90, 340, 100);
			// Each column takes half of the list's width.
			list.AddColumns(new[] { new ColumnHeader("Name", 0.5f), new ColumnHeader("Value", 0.5f) });
			list.AddListItem(new SimpleListRow(new[] { "Alpha", "1" }));
			list.AddListItem(new SimpleListRow(new[] { "Beta", "2" }));
			list.AddListItem(new SimpleListRow(new[] { "Gamma", "3" }));
			form.AddControl(list);
			// The exit button shows the top left 32x32 pixels of the sprite's texture, not
			// frame.Rect.
			TexturedButton exit = new TexturedButton(10, 200, 32, 32, new TextureFrame(frame.Texture, new Rectangle(0, 0, 32, 32)));
			exit.Click += delegate { ScreenMan.Exit(); };
			form.AddControl(exit);
			form.AddControl(new Label("Exit", 50, 208, eAlignment.Left));
			AddControl(form);

			// A form dragged closer than ten pixels to this one snaps against its edge.
			AddControl(new Form("Drag the other form here", 420, 20, 240, 160));
			Panel panel = new Panel(420, 220, 240, 100);
			panel.AddControl(new Label("A panel", 10, 10, eAlignment.Left));
			AddControl(panel);
		}

		public override void Draw(SpriteBatch spriteBatch, Color tint)
		{
			base.Draw(spriteBatch, tint);
			// Drawn after the controls, so it lies over them; TopLeft subtracts the frame's anchor
			// from (720, 400) to find where the rectangle's corner goes.
			spriteBatch.Draw(frame.Texture, frame.TopLeft(new Vector2(720, 400)), frame.Rect, tint);
		}
	}

	class SecondScreen : Screen
	{
		public SecondScreen(ScreenManager theScreenManager) : base(theScreenManager)
		{
			// Built here, not in LoadContent, because a button needs no loaded content.
			Button back = new Button("Back", 20, 20, 160, 24);
			back.Click += delegate { ScreenMan.SwitchScreens("main"); };
			AddControl(back);
		}
	}

	/* Drawn behind the other screens: the frame rate, in the credits font. */
	class FrameRateHud : HUD
	{
		public FrameRateHud(ScreenManager theScreenManager) : base(theScreenManager) { }

		public override void Draw(SpriteBatch spriteBatch, Color tint)
		{
			base.Draw(spriteBatch, tint);
			// The text sits 40 pixels above the bottom of the viewport, whatever its height.
			spriteBatch.DrawString(Fonts.CreditsFont, CurrentFrameRate + " fps", new Vector2(20, ScreenMan.Viewport.Height - 40), tint);
		}
	}
}
