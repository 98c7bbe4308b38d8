/*
 * Delegate signature for handlers that receive keyboard event arguments.
 */
using RENMETIX.XNA;

namespace RENMETIX.XNA.Events {
  public delegate void KeyboardEventHandler(object sender, KeyboardEventArgs e);
}
