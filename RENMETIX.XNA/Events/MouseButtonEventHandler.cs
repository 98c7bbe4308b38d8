/*
 * Delegate signature for handlers that receive mouse button event arguments.
 */
using RENMETIX.XNA;

namespace RENMETIX.XNA.Events {
  public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}
