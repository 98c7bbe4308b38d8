/*
 * Carries the new size of a resized control; NewSize is set once in the constructor and cannot be
 * changed from outside.
 */
using RENMETIX.XNA;

namespace RENMETIX.XNA.Events {
  public class ControlResizeEventArgs {
    Size newSize;
    public ControlResizeEventArgs(Size theNewSize) {
      this.NewSize = theNewSize;
    }
    public Size NewSize { get { return this.newSize; } private set { this.newSize = value; } }
  }
}
