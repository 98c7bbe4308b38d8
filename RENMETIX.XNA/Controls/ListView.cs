/*
 * Declares shared list building blocks: a row contract (per-row drawing against a header and row
 * rectangle, selection, focus and tag), a selection-changed delegate, and an alignment enum.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RENMETIX.XNA.Events;

namespace RENMETIX.XNA.Controls {
  public interface IListRow {
    void Draw(SpriteBatch spriteBatch, Color tint, ListHeader header, Rectangle rowRect);
    bool Selected { get; set; }
    bool Focused { get; set; }
    object Tag { get; set; }
  }

  public delegate void SelectionChangedEventHandler(object sender, EventArgs e);

  public enum eAlignment {
    Left,
    Center,
    Right
  }
}
