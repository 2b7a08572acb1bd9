using System.Runtime.InteropServices;

namespace ControlLibrary
{
	/// <summary>
	/// モニターの DPI
	/// </summary>
	public static class DpiHelper
	{
		[DllImport("user32.dll")]
		private static extern IntPtr MonitorFromWindow(IntPtr hwnd, int flags);
		[DllImport("shcore.dll")]
		private static extern int GetDpiForMonitor(IntPtr monitor, int type, out uint dpiX, out uint dpiY);

		/// <summary>
		/// ウィンドウのあるモニターの DPI / 96 (ハンドルがなければプライマリ モニター)
		/// </summary>
		public static DpiScale GetDpi(IntPtr hwnd)
		{
			GetDpiForMonitor(MonitorFromWindow(hwnd, 1), 0, out uint dpiX, out uint dpiY);	// MONITOR_DEFAULTTOPRIMARY, MDT_EFFECTIVE_DPI
			return new DpiScale(dpiX / 96.0, dpiY / 96.0);
		}

		public static float GetDisplayScaleFactor(IntPtr hwnd) => (float)GetDpi(hwnd).DpiScaleX;
	}
}
