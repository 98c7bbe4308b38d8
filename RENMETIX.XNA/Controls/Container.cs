/*
 * Holds child controls in a list whose order is both focus order and stacking order, with index 0
 * being the focused, topmost child. Drawing walks the list backwards so index 0 paints last. Mouse
 * input walks it forwards, stops at the first child that handles it and moves that child to the
 * front. Keyboard input reaches only the front child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RENMETIX.XNA.Controls
{
	public abstract class Container : Control
	{
		protected internal List<Control> controls = new List<Control>();

		#region Public Methods

		public Container(int x, int y, int w, int h)
			: base(x, y, w, h)
		{
		}

		/// <summary>
		/// New children go at the end, so they draw beneath existing ones and get the mouse last
		/// until they are given focus.
		/// </summary>
		public virtual void AddControl(Control c)
		{
			c.container = this;
			controls.Add(c);
		}

		public void RemoveControl(Control c)
		{
			c.container = null;
			controls.Remove(c);
		}

		public void Clear()
		{
			// Walks backwards so RemoveAt never shifts an element that has yet to be visited.
			for (int x = controls.Count - 1; x >= 0; x--)
			{
				controls[x].container = null;
				controls.RemoveAt(x);
			}
		}
		#endregion

		public override void Draw(SpriteBatch spriteBatch, Color tint)
		{
			if (!Visible)
				return;
			for (int x = controls.Count - 1; x >= 0; x--)
			{
				Control control = controls[x];
				control.Draw(spriteBatch, tint);
			}
		}

		public override void Update(TimeSpan deltaTime, EnhancedMouseState theMouse, EnhancedKeyboardState theKeyboard)
		{
			foreach (Control control in controls)
			{
				control.Update(deltaTime, theMouse, theKeyboard);
			}
			base.Update(deltaTime, theMouse, theKeyboard);
		}

		public override void HandleMouseActions(TimeSpan deltaTime, EnhancedMouseState theMouse, ref bool handled)
		{
			for (int x = 0; x < controls.Count && !handled; x++)
			{
				Control control = controls[x];
				if (control.Visible)
				{
					control.HandleMouseActions(deltaTime, theMouse, ref handled);
					if (handled)
						GiveFocus(control);
				}
			}
			if (!handled)
				base.HandleMouseActions(deltaTime, theMouse, ref handled);
			// After the children and the container's own handlers have run, any mouse position
			// over the container counts as handled, so controls beneath it never see it.
			if (!handled && this.Rect.Contains(new Point(theMouse.X, theMouse.Y)))
				handled = true;
		}

		public override void HandleKeyboardActions(TimeSpan deltaTime, EnhancedKeyboardState theKeyboard)
		{
			base.HandleKeyboardActions(deltaTime, theKeyboard);
			if (controls.Count >= 1)
				controls[0].HandleKeyboardActions(deltaTime, theKeyboard);
		}

		public void GiveFocus(Control control)
		{
			if (controls.Contains(control))
			{
				controls.Remove(control);
				controls.Insert(0, control);
			}
		}

		public virtual bool HasFocus(Control control)
		{
			// A child has focus only when it sits at index 0 and this container itself has focus
			// in its own parent, so focus holds along the whole chain of containers.
			return container.HasFocus(this) && controls != null && controls.Count > 0 && controls[0] == control;
		}
	}
}
