/*
 * Base for on-screen widgets, each with a position relative to its parent container, a size and a
 * visibility flag, turning raw per-frame input into events. HandleMouseActions compares the
 * current mouse state with what it stored on the previous call, raising down, up, enter, leave and
 * move events. HandleKeyboardActions raises key down and up for keys whose state changed this
 * frame. Subclasses hook in by overriding the protected On methods and must implement Draw.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RENMETIX.XNA.Events;

namespace RENMETIX.XNA.Controls
{
	public abstract class Control
	{
		/// <summary>
		/// Parent container, or null at the top level; Container.AddControl and RemoveControl set
		/// and clear it.
		/// </summary>
		protected internal Container container;
		/// <summary>
		/// Offset from the parent container's absolute position, not from the screen.
		/// </summary>
		private Vector2 locationRel;
		protected Size size;
		bool visible = true;
		/// <summary>
		/// Result of the previous HandleMouseActions call; comparing it with the current position
		/// yields the enter and leave events.
		/// </summary>
		protected bool mouseWasInside = false;
		/// <summary>
		/// Stays null until the first mouse update, so no move event can fire on the first frame.
		/// </summary>
		protected Vector2? lastMouseLocation = null;
		public object Tag;

		protected Control(int x, int y, int w, int h)
		{
			this.lastMouseLocation = null;
			locationRel = new Vector2(x, y);
			size = new Size(w, h);
		}

		#region Public Methods

		public virtual void Update(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard)
		{
		}

		public virtual void HandleMouseActions(TimeSpan deltaTime, EnhancedMouseState theMouse, ref bool handled)
		{
			if (!Visible)
			{
				if (mouseWasInside)
					OnMouseLeave(theMouse, ref handled);
				return;
			}

			bool inside = IsMouseInside(theMouse.X, theMouse.Y);
			// Only one button is reported per frame, chosen in the order left, right, middle: if
			// left and right are both just pressed, only LEFT is passed on.
			if (inside && (theMouse.LeftButton == EnhancedButtonState.JUST_PRESSED || theMouse.RightButton == EnhancedButtonState.JUST_PRESSED || theMouse.MiddleButton == EnhancedButtonState.JUST_PRESSED))
			{
				OnMouseDown(theMouse, theMouse.LeftButton == EnhancedButtonState.JUST_PRESSED ? MouseButton.LEFT : (theMouse.RightButton == EnhancedButtonState.JUST_PRESSED ? MouseButton.RIGHT : MouseButton.MIDDLE), ref handled);
			}
			if (inside && (theMouse.LeftButton == EnhancedButtonState.JUST_RELEASED || theMouse.RightButton == EnhancedButtonState.JUST_RELEASED || theMouse.MiddleButton == EnhancedButtonState.JUST_RELEASED))
			{
				OnMouseUp(theMouse, theMouse.LeftButton == EnhancedButtonState.JUST_RELEASED ? MouseButton.LEFT : (theMouse.RightButton == EnhancedButtonState.JUST_RELEASED ? MouseButton.RIGHT : MouseButton.MIDDLE), ref handled);
			}
			if (mouseWasInside && !inside)
			{
				OnMouseLeave(theMouse, ref handled);
			}
			else if (!mouseWasInside && inside)
			{
				OnMouseEnter(theMouse, ref handled);
			}

			// A move fires if the position changed while the mouse was inside either before or
			// now, so leaving the control raises both leave and move.
			if (lastMouseLocation != null && ((mouseWasInside || inside) && (theMouse.X != lastMouseLocation.Value.X || theMouse.Y != lastMouseLocation.Value.Y)))
			{
				OnMouseMove(theMouse, ref handled);
			}
			lastMouseLocation = new Vector2(theMouse.X, theMouse.Y);

			// Recomputed rather than copied from inside, so a handler that moved or resized the
			// control is taken into account next frame.
			mouseWasInside = IsMouseInside(theMouse.X, theMouse.Y);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Uses the absolute Rect, so hit tests work for controls nested inside containers.
		/// </summary>
		protected virtual bool IsMouseInside(int x, int y)
		{
			return this.Rect.Contains(x, y);
		}

		/// <summary>
		/// The base versions only raise events and never set handled; overrides can set it to stop
		/// the mouse reaching other controls.
		/// </summary>
		protected virtual void OnMouseUp(EnhancedMouseState theMouse, MouseButton theMouseButton, ref bool handled)
		{
			if (MouseUp != null)
				MouseUp(this, new MouseButtonEventArgs(theMouse, theMouseButton));
		}

		protected virtual void OnMouseDown(EnhancedMouseState theMouse, MouseButton theMouseButton, ref bool handled)
		{
			if (MouseDown != null)
				MouseDown(this, new MouseButtonEventArgs(theMouse, theMouseButton));
		}

		protected virtual void OnMouseEnter(EnhancedMouseState theMouse, ref bool handled)
		{
			if (MouseEnter != null)
				MouseEnter(this, new MouseEventArgs(theMouse));
		}

		protected virtual void OnMouseLeave(EnhancedMouseState theMouse, ref bool handled)
		{
			if (MouseLeave != null)
				MouseLeave(this, new MouseEventArgs(theMouse));
		}

		protected virtual void OnMouseMove(EnhancedMouseState theMouse, ref bool handled)
		{
			if (MouseMove != null)
				MouseMove(this, new MouseEventArgs(theMouse));
		}

		/// <summary>
		/// All just-pressed keys are raised before any just-released ones.
		/// </summary>
		public virtual void HandleKeyboardActions(TimeSpan deltaTime, EnhancedKeyboardState theKeyboard)
		{
			foreach (Microsoft.Xna.Framework.Input.Keys key in theKeyboard.GetJustPressedKeys())
			{
				OnKeyDown(theKeyboard, key);
			}
			foreach (Microsoft.Xna.Framework.Input.Keys key in theKeyboard.GetJustReleasedKeys())
			{
				OnKeyUp(theKeyboard, key);
			}
		}

		protected virtual void OnKeyDown(EnhancedKeyboardState theKeyboard, Microsoft.Xna.Framework.Input.Keys key)
		{
			if (KeyDown != null)
				KeyDown(this, new KeyboardEventArgs(theKeyboard, key));
		}

		protected virtual void OnKeyUp(EnhancedKeyboardState theKeyboard, Microsoft.Xna.Framework.Input.Keys key)
		{
			if (KeyUp != null)
				KeyUp(this, new KeyboardEventArgs(theKeyboard, key));
		}

		protected virtual void OnResize(Size theNewSize)
		{
			if (Resize != null)
				Resize(this, new ControlResizeEventArgs(theNewSize));
		}

		#endregion

		#region Public Properties
		public Vector2 Location { get { return locationRel; } set { locationRel = value; } }
		/// <summary>
		/// Sums offsets up the parent chain: a control at (5,5) in a top-level container at
		/// (100,50) is at (105,55).
		/// </summary>
		public virtual Vector2 LocationAbs { get { return container == null? locationRel : locationRel + container.LocationAbs; } }
		/// <summary>
		/// Setting Size always raises Resize, even if the new size equals the old one.
		/// </summary>
		public Size Size { get { return size; } set { size = value; OnResize(value);  } }
		public int Width { get { return size.Width; } }
		public int Height { get { return size.Height; } }
		/// <summary>
		/// Absolute position truncated to whole pixels; (10.7, 3.2) gives a rectangle starting at
		/// (10,3).
		/// </summary>
		public Rectangle Rect { get { return new Rectangle((int)(LocationAbs.X), (int)(LocationAbs.Y), size.Width, size.Height); } }
		public virtual bool Visible { get { return visible; } set { visible = value; } }
		#endregion

		public abstract void Draw(SpriteBatch spriteBatch, Color tint);

		#region Events
		public event MouseButtonEventHandler MouseUp;
		public event MouseButtonEventHandler MouseDown;
		public event MouseEventHandler MouseEnter;
		public event MouseEventHandler MouseLeave;
		public event MouseEventHandler MouseMove;
		public event KeyboardEventHandler KeyDown;
		public event KeyboardEventHandler KeyUp;
		public event ControlResizeEventHandler Resize;
		#endregion

		public static void Draw3DBorder(SpriteBatch spriteBatch, Microsoft.Xna.Framework.Rectangle rect, Microsoft.Xna.Framework.Color color, Microsoft.Xna.Framework.Color tint, float thickness = 1)
		{
			Primitives2D.DrawRectangle(spriteBatch, rect, ColorPalette.ApplyTint(color, tint), thickness);
		}
		/// <summary>
		/// Pressed swaps the colours, so the top and left edges get the shadow colour and the
		/// bottom and right edges the highlight. The vertical lines are offset one pixel inward on
		/// the left and outward on the right, and run to one pixel past the bottom.
		/// </summary>
		public static void Draw3DBorder(SpriteBatch spriteBatch, Microsoft.Xna.Framework.Rectangle rect, bool pressed, Color highlight, Color shadow, Color tint)
		{
			Color ul = ColorPalette.ApplyTint(pressed ? shadow : highlight, tint);
			Color lr = ColorPalette.ApplyTint(pressed ? highlight : shadow, tint);
			float wid = 1;
			Primitives2D.DrawLine(spriteBatch, new Vector2(rect.X, rect.Y), new Vector2(rect.Right, rect.Y), ul, wid);
			Primitives2D.DrawLine(spriteBatch, new Vector2(rect.X + 1, rect.Y), new Vector2(rect.X + 1, rect.Bottom + 1), ul, wid);
			Primitives2D.DrawLine(spriteBatch, new Vector2(rect.X, rect.Bottom), new Vector2(rect.Right, rect.Bottom), lr, wid);
			Primitives2D.DrawLine(spriteBatch, new Vector2(rect.Right + 1, rect.Y), new Vector2(rect.Right + 1, rect.Bottom + 1), lr, wid);
		}

	}
}
