/*
 * Delegate signature for handlers that receive general mouse event arguments.
 */
using RENMETIX.XNA;

namespace RENMETIX.XNA.Events {
  public delegate void MouseEventHandler(object sender, MouseEventArgs e);
}
