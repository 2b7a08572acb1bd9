using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace ControlLibrary
{
	/// <summary>
	/// オーナーの上に出すメッセージ
	/// </summary>
	public static class MsgBox
	{
		public static MessageBoxResult Show(Window owner, string text, string caption, MessageBoxButton button, MessageBoxImage icon)
			=> MessageBox.Show(owner, text, caption, button, icon);

		/// <summary>
		/// msec ミリ秒で閉じるチップを表示する
		/// </summary>
		public static void PopupTip(Window owner, string text, Color foreground, Color background, PlacementMode placement, int msec, int fontSize)
		{
			var	popup = new Popup
			{
				PlacementTarget = owner,
				Placement = placement,
				AllowsTransparency = true,
				Child = new Border
				{
					Background = new SolidColorBrush(background),
					Padding = new Thickness(8, 4, 8, 4),
					Child = new TextBlock { Text = text, Foreground = new SolidColorBrush(foreground), FontSize = fontSize },
				},
				IsOpen = true,
			};
			var	timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(msec) };
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				popup.IsOpen = false;
			};
			timer.Start();
		}
	}
}
