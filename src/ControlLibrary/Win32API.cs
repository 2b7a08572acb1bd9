using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace ControlLibrary
{
	/// <summary>
	/// user32 の呼び出し
	/// </summary>
	public static class Win32API
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct RECT
		{
			public int	Left, Top, Right, Bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct WINDOWPLACEMENT
		{
			public int	length, flags, showCmd;
			public int	minX, minY, maxX, maxY;
			public RECT	normal;
		}

		[DllImport("user32.dll")]
		public static extern bool SetWindowPos(IntPtr hWnd, nint hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
		[DllImport("user32.dll")]
		public static extern bool AddClipboardFormatListener(IntPtr hWnd);
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll")]
		private static extern bool GetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT placement);
		[DllImport("user32.dll")]
		private static extern bool SetWindowPlacement(IntPtr hWnd, ref WINDOWPLACEMENT placement);
		[DllImport("user32.dll")]
		private static extern IntPtr MonitorFromRect(ref RECT rect, int flags);
		[DllImport("user32.dll")]
		private static extern bool SystemParametersInfo(int action, int param, ref RECT rect, int winIni);

		/// <summary>
		/// ウィンドウの位置を "左,上,右,下" で返す
		/// </summary>
		public static string GetWindowPosition(Window window)
		{
			var	wp = new WINDOWPLACEMENT { length = Marshal.SizeOf<WINDOWPLACEMENT>() };
			GetWindowPlacement(new WindowInteropHelper(window).Handle, ref wp);
			return $"{wp.normal.Left},{wp.normal.Top},{wp.normal.Right},{wp.normal.Bottom}";
		}

		/// <summary>
		/// GetWindowPosition の位置にウィンドウを戻す
		/// </summary>
		/// <returns>読めない位置、どのモニターにもない位置なら false</returns>
		public static bool SetWindowPosition(string position, Window window)
		{
			string[]	values = position.Split(',');
			var			wp = new WINDOWPLACEMENT { length = Marshal.SizeOf<WINDOWPLACEMENT>(), showCmd = 1 };	// SW_SHOWNORMAL

			if (4 != values.Length
				|| !int.TryParse(values[0], out wp.normal.Left) || !int.TryParse(values[1], out wp.normal.Top)
				|| !int.TryParse(values[2], out wp.normal.Right) || !int.TryParse(values[3], out wp.normal.Bottom))
				return false;

			if (IntPtr.Zero == MonitorFromRect(ref wp.normal, 0))	// MONITOR_DEFAULTTONULL
				return false;

			return SetWindowPlacement(new WindowInteropHelper(window).Handle, ref wp);
		}

		/// <summary>
		/// プライマリ モニターの作業領域(ピクセル)
		/// </summary>
		public static Rect GetPrimaryScreen()
		{
			var	rc = new RECT();
			SystemParametersInfo(0x0030, 0, ref rc, 0);		// SPI_GETWORKAREA
			return new Rect(rc.Left, rc.Top, rc.Right - rc.Left, rc.Bottom - rc.Top);
		}

		/// <summary>
		/// システム メニューの要求(Alt+Space、タスク バー)なら show を呼ぶ
		/// </summary>
		public static void SystemMenu(Action show, int msg, IntPtr wParam, ref bool handled)
		{
			long	command = wParam.ToInt64() & 0xFFF0;

			// WM_SYSCOMMAND の SC_KEYMENU / SC_MOUSEMENU、WM_POPUPSYSTEMMENU
			if ((0x0112 == msg && (0xF100 == command || 0xF090 == command)) || 0x0313 == msg)
			{
				show();
				handled = true;
			}
		}
	}
}
