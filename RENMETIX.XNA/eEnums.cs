/*
 * Per-frame button and key states, telling a just-changed transition apart from a held state, plus
 * mouse button identifiers.
 */
namespace RENMETIX.XNA {
  public enum EnhancedButtonState {
    PRESSED,
    RELEASED,
    JUST_PRESSED,
    JUST_RELEASED
  }
  public enum EnhancedKeyState {
    PRESSED,
    RELEASED,
    JUST_PRESSED,
    JUST_RELEASED
  }
  public enum MouseButton {
    LEFT,
    RIGHT,
    MIDDLE
  }
}
