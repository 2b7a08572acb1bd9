/*
 * Shows a window over which the user drags a rectangle, then captures that screen region as an
 * image. The constructor builds one Rx chain: each left-button press records the origin and then
 * follows mouse moves until the button is released, resizing selectionRect as it goes. LastAsync
 * keeps only the final move, whose position ends the region. The window then hides, scales the
 * region to device pixels, offsets it by the window position and stores the image in
 * MainWindow.Captured before closing.
 */
using System.Drawing;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace CodeCapture
{
	/// <summary>
	/// CaptureWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class CaptureWindow : Window
	{
	public CaptureWindow()
	{
		InitializeComponent();

		// The scale factors are read once here and reused when the drag ends.
		var	dpi = ControlLibrary.DpiHelper.GetDpi(new WindowInteropHelper(this).Handle);

		Cursor = Cursors.Cross;
		System.Windows.Point	origin = new();
		var	mouseDown	= Observable.FromEventPattern<MouseEventArgs>(this, "MouseLeftButtonDown");
		var	mouseMove	= Observable.FromEventPattern<MouseEventArgs>(this, "MouseMove");
		var	mouseUp		= Observable.FromEventPattern<MouseEventArgs>(this, "MouseLeftButtonUp");

		mouseDown.Do(e => origin = e.EventArgs.GetPosition(LayoutRoot))
			.SelectMany(_ => mouseMove).TakeUntil(mouseUp).Do(e =>
			{
				// BoundsRect normalizes any drag direction: origin (100,50) to pointer (40,80)
				// gives left 40, top 50, width 60, height 30.
				var rect = BoundsRect(origin.X, origin.Y, e.EventArgs.GetPosition(LayoutRoot).X, e.EventArgs.GetPosition(LayoutRoot).Y);
				// The right and bottom margins come from the window size, which keeps the
				// rectangle between the two corners.
				selectionRect.Margin = new Thickness(rect.Left, rect.Top, Width - rect.Right, Height - rect.Bottom);
				selectionRect.Width = rect.Width;
				selectionRect.Height = rect.Height;
			}).LastAsync().Subscribe(e =>
			{
				Hide();

				// Converts layout units to pixels, e.g. 100 at a scale of 1.5 becomes 150.
				var x = origin.X * dpi.DpiScaleX;
				var y = origin.Y * dpi.DpiScaleY;
				var right = e.EventArgs.GetPosition(LayoutRoot).X * dpi.DpiScaleX;
				var bottom = e.EventArgs.GetPosition(LayoutRoot).Y * dpi.DpiScaleY;
				
				// Adding Left and Top, also scaled, turns window-relative pixels into screen
				// coordinates.
				MainWindow.Captured = CaptureScreen(Rect.Offset(BoundsRect(x, y, right, bottom),Left * dpi.DpiScaleX,Top * dpi.DpiScaleY));

				Cursor = Cursors.Arrow;
				Close();
			});
		}

		private static Rect BoundsRect(double left, double top, double right, double bottom)
					=> new(Math.Min(left, right), Math.Min(top, bottom), Math.Abs(right - left), Math.Abs(bottom - top));

		public static BitmapSource CaptureScreen(Rect rect)
		{
			using Bitmap bitmap = new((int)rect.Width, (int)rect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			using Graphics g = Graphics.FromImage(bitmap);
			// The fractional coordinates and size are truncated by the int casts.
			g.CopyFromScreen((int)rect.X, (int)rect.Y, 0, 0, bitmap.Size);
			return Imaging.CreateBitmapSourceFromHBitmap(bitmap.GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
		}
	}
}
