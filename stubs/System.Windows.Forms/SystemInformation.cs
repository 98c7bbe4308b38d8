// Stand-in for System.Windows.Forms.SystemInformation, which does not load in a .NET process on
// Linux. It holds only the three members TextBox reads and answers Windows' documented defaults.
namespace System.Windows.Forms
{
	public static class SystemInformation
	{
		/// <summary>Keyboard repeat delay, 0 (about 250 ms) to 3 (about 1 s).</summary>
		public static int KeyboardDelay { get { return 1; } }

		/// <summary>Keyboard repeat speed, 0 (about 2.5 a second) to 31 (about 30 a second).</summary>
		public static int KeyboardSpeed { get { return 31; } }

		/// <summary>Caret blink time in milliseconds.</summary>
		public static int CaretBlinkTime { get { return 530; } }
	}
}
