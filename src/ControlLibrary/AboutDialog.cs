using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;

namespace ControlLibrary
{
	/// <summary>
	/// バージョン情報ダイアログ
	/// </summary>
	public class AboutDialog : Window
	{
		public AboutDialog(VersionInfo info)
		{
			Title = info.Title;
			SizeToContent = SizeToContent.WidthAndHeight;
			ResizeMode = ResizeMode.NoResize;
			ShowInTaskbar = false;
			WindowStartupLocation = WindowStartupLocation.CenterOwner;

			var	link = new Hyperlink(new Run(info.VectorUrl)) { NavigateUri = new Uri(info.VectorUrl) };
			link.RequestNavigate += (s, e) => Process.Start(e.Uri.AbsoluteUri);

			var	ok = new Button { Content = "OK", MinWidth = 72, IsDefault = true, IsCancel = true, Margin = new Thickness(0, 12, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
			ok.Click += (s, e) => Close();

			var	text = new StackPanel { Margin = new Thickness(12, 0, 0, 0) };
			text.Children.Add(new TextBlock { Text = info.Title, FontWeight = FontWeights.Bold });
			text.Children.Add(new TextBlock { Text = info.Copyright, Margin = new Thickness(0, 4, 0, 4) });
			text.Children.Add(new TextBlock(link));

			var	head = new StackPanel { Orientation = Orientation.Horizontal };
			head.Children.Add(new Image { Source = info.IconImage, Width = 32, Height = 32, VerticalAlignment = VerticalAlignment.Top });
			head.Children.Add(text);

			var	body = new StackPanel { Margin = new Thickness(12) };
			body.Children.Add(head);
			body.Children.Add(ok);
			Content = body;
		}

		/// <summary>
		/// owner (null ならハンドル hwnd のウィンドウ)の上にモーダルで表示する
		/// </summary>
		public bool? ShowDialog(nint hwnd, Window? owner)
		{
			if (null != owner)
				Owner = owner;
			else
				new WindowInteropHelper(this).Owner = hwnd;

			return ShowDialog();
		}
	}
}
