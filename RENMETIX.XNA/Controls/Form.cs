/*
 * Implements a draggable window: a fixed 20-pixel title bar above a Container body whose children
 * are pushed down below the title when added. Draw fills the body and title, draws two borders and
 * the caption, then lets the base draw the children. A left press on the title starts a drag and
 * records where inside the form it was grabbed. Each mouse move then repositions the form,
 * snapping to nearby visible sibling forms before clamping inside the container. The shared
 * isDragging flag ties these handlers together, ends on mouse up, a released button or a Visible
 * change, and makes the form claim the mouse while set.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RENMETIX.XNA;
using RENMETIX.XNA.Controls;
using RENMETIX.XNA.Events;

namespace RENMETIX.XNA.Controls {
  public class Form : Container {

    /// <summary>
    /// Title height shared by layout, drawing and hit testing. Height excludes it and HeightTotal
    /// includes it.
    /// </summary>
    private const int titleHeight = 20;
    private string title;
    private bool isDragging = false;
    private Vector2 mouseAnchorPosition;


    public Form(string theTitle, int x, int y, int w, int h) : base(x,y,w,h) {
      this.title = theTitle;
    }
    /// <summary>
    /// Body height only; for example, a size.Height of 200 gives 180.
    /// </summary>
    public int Height { get { return this.size.Height-titleHeight; } }
    public int HeightTotal { get { return this.size.Height; } }
    public int Width { get { return this.size.Width; } }
    /// <summary>
    /// The child's Location is offset before the base adds it, so a control passed in at (5,0) ends
    /// up at (5,20), just under the title bar.
    /// </summary>
    public override void AddControl(Control c) {
      // slide each added control down below the title
      c.Location += new Vector2(0,titleHeight);
      base.AddControl(c);
    }
    Rectangle MainContainerRect { get { return new Rectangle((int)this.LocationAbs.X, (int)this.LocationAbs.Y+titleHeight, size.Width, size.Height-titleHeight); } }
    Rectangle TitleRectangle { get { return new Rectangle((int)this.LocationAbs.X, (int)this.LocationAbs.Y, size.Width, titleHeight); } }

    /// <summary>
    /// Clearing the drag on any visibility change stops a form that is hidden mid-drag from still
    /// following the mouse when it is shown again.
    /// </summary>
    public override bool Visible { set { this.isDragging = false; base.Visible = value; } }

    public string Title { get { return this.title; } set { this.title = value; } }

    public override void Draw(SpriteBatch spriteBatch, Color tint) {
      if (!this.Visible)
        return;
      bool isFocused = true;
      Primitives2D.FillRectangle(spriteBatch, MainContainerRect, ColorPalette.ApplyTint(ColorPalette.Control, tint));
      Primitives2D.FillRectangle(spriteBatch, this.TitleRectangle, ColorPalette.ApplyTint(isFocused ? ColorPalette.ActiveCaption : ColorPalette.InactiveCaption, tint));
      Control.Draw3DBorder(spriteBatch, this.Rect, ColorPalette.WindowFrame, tint);
      // b/c of interior 'thick' lines, inset rect by a pixel on each side for a bit of a border
      Control.Draw3DBorder(spriteBatch, 
          new Rectangle(this.MainContainerRect.X+1, this.MainContainerRect.Y, 
                    this.MainContainerRect.Width-2, this.MainContainerRect.Height-1), 
                    isFocused ? ColorPalette.ActiveBorder : ColorPalette.InactiveBorder, tint);
      // The caption is placed 10 pixels right and 2 pixels down from the title bar's top-left
      // corner.
      spriteBatch.DrawString(Fonts.ControlFont, this.title, 
        new Vector2(this.TitleRectangle.X + 10, this.TitleRectangle.Y + 2), 
        ColorPalette.ApplyTint(isFocused ? ColorPalette.ActiveCaptionText : ColorPalette.InactiveCaptionText, tint));
      // Children are drawn last, after the form's own fills and borders.
      base.Draw(spriteBatch, tint);
    }

    /// <summary>
    /// The mouse up is only claimed when it ends a drag, and the base handler still runs in every
    /// case.
    /// </summary>
    protected override void OnMouseUp(EnhancedMouseState theMouse, MouseButton theMouseButton, ref bool handled) {
      if(theMouseButton == MouseButton.LEFT && this.isDragging) {
        handled = true;
        this.isDragging = false;
      }
      base.OnMouseUp(theMouse, theMouseButton, ref handled);
    }

    protected override void OnMouseDown(EnhancedMouseState theMouse, MouseButton theMouseButton, ref bool handled) {
      // The anchor is the grab point relative to the form. For example, a click at (130,55) on a
      // form at (100,50) stores (30,5).
      if (theMouseButton == MouseButton.LEFT && TitleRectangle.Contains(theMouse.X, theMouse.Y)) {
        handled = true;
        this.isDragging = true;
        this.mouseAnchorPosition = new Vector2(theMouse.X - this.LocationAbs.X, theMouse.Y - this.LocationAbs.Y);
      }
      base.OnMouseDown(theMouse, theMouseButton, ref handled);
    }

    protected override void OnMouseMove(EnhancedMouseState theMouse, ref bool handled) {
      // Nothing moves if an earlier handler already took this move.
      if(this.isDragging && !handled) {
        // RELEASED and JUST_RELEASED both mean the button is up, so the drag ends here even if the
        // mouse-up event never reached this form.
        if (theMouse.LeftButton == EnhancedButtonState.RELEASED || theMouse.LeftButton == EnhancedButtonState.JUST_RELEASED) {
          // button has been released without detecting the MouseUp event, clear our fallacy
          this.isDragging = false;
          base.OnMouseMove(theMouse, ref handled);
          return;
        }
        handled = true;
        // The offset is how far the grab point has drifted from the cursor. With the form at
        // (100,50) and anchor (30,5), moving to (150,70) gives relative (50,20) and offset
        // (-20,-15), so the new position is (120,65) and the grabbed point stays under the cursor.
        Vector2 positionOffset = this.mouseAnchorPosition - new Vector2(theMouse.X - this.LocationAbs.X, theMouse.Y - this.LocationAbs.Y);
        int newX = (int)(this.LocationAbs.X - positionOffset.X);
        int newY = (int)(this.LocationAbs.Y - positionOffset.Y);
        // first, snap to corners of other form controls
        foreach(Control c in this.container.controls) {
          // don't do it for ourselves or controls that aren't forms
          if (c is Form && !c.Equals(this) && c.Visible) {
            // Horizontal snapping applies only when the two forms overlap vertically at the
            // current position. A gap under 10 pixels either way aligns this form's left edge to
            // the other's right edge, or its right edge to the other's left edge. For example,
            // with the other form's right edge at 300, a newX of 306 snaps to 300.
            if(this.LocationAbs.Y < c.LocationAbs.Y + c.Rect.Height && this.LocationAbs.Y + this.Rect.Height > c.LocationAbs.Y) {
              float gapX = newX - (c.LocationAbs.X + c.Rect.Width);
              if (gapX > -10 && gapX < 10)
                newX = (int)(c.LocationAbs.X + c.Rect.Width);
              gapX = newX + this.Width - c.LocationAbs.X;
              if (gapX > -10 && gapX < 10)
                newX = (int)(c.LocationAbs.X - this.Width);
            }
            // Vertical counterpart of the horizontal snap: it needs horizontal overlap and aligns
            // the top edge to the other form's bottom edge, or the bottom edge to its top.
            if (this.LocationAbs.X < c.LocationAbs.X+c.Rect.Width && this.LocationAbs.X+this.Rect.Width > c.LocationAbs.X) {
              float gapY = newY - (c.LocationAbs.Y + c.Rect.Height);
              if (gapY > -10 && gapY < 10)
                newY = (int)(c.LocationAbs.Y + c.Rect.Height);
              gapY = newY + this.Rect.Height - c.LocationAbs.Y;
              if (gapY > -10 && gapY < 10)
                newY = (int)(c.LocationAbs.Y - this.HeightTotal);
            }
          }
        }
        // then snap to container sides, just in case these are better
        if (newX < this.container.Rect.X)
          newX = this.container.Rect.X;
        else if (newX + this.Width > this.container.Rect.Right)
          newX = this.container.Rect.Right-this.Width;
        // no good way to do this?
        if (newY < this.container.Rect.Y)
          newY = this.container.Rect.Y;
        else if (newY + this.HeightTotal > this.container.Rect.Bottom)
          newY = this.container.Rect.Bottom-this.HeightTotal;

        // Location is relative to the container, so the absolute target has the container's
        // absolute position subtracted.
        Location = new Vector2(newX - this.container.LocationAbs.X, newY - this.container.LocationAbs.Y);
      }
      base.OnMouseMove(theMouse, ref handled);
    }

    /// <summary>
    /// While dragging, the form reports the mouse as inside, so fast moves that leave the title bar
    /// still reach OnMouseMove.
    /// </summary>
    protected override bool IsMouseInside(int x, int y) {
      return this.isDragging || base.IsMouseInside(x, y);
    }
  }

}
