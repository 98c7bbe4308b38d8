/*
 * Delegate signature for handlers of the control resize event.
 */
using RENMETIX.XNA;

namespace RENMETIX.XNA.Events {
  public delegate void ControlResizeEventHandler(object sender, ControlResizeEventArgs e);
}
