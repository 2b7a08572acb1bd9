/*
 * Sets up and shuts down the CodeCapture application and shows its about dialog. OnStartup decides
 * whether the app runs as a StoreApp from the executable path, sets WorkPath from the returned
 * local path, hooks the color theme, picks a UI culture from the arguments, copies the icon for
 * StoreApp, loads settings and shows the main window. OnExit releases the theme hook before base
 * shutdown. AboutDlg fills the shared VerInfo and shows it owned by the given window handle.
 */
global using System.Windows;
global using System.Reflection;
using System.IO;
using System.Security.Principal;

namespace CodeCapture
{
	/// <summary>
	/// App.xaml の相互作用ロジック
	/// </summary>
	public partial class App : Application
	{
		// モジュール内定数
		public const string _moduleIcon = "pack://application:,,,/Resources/CodeCapture.ico";
		
		public static string	WorkPath { get; private set; } = string.Empty;
		public static bool StoreApp { get; private set; } = false;
		/// <summary>
		/// Built from WorkPath, so it is only a full path after OnStartup sets WorkPath; before
		/// that, Path.Combine with an empty string gives just "CodeCapture.ico".
		/// </summary>
		public static string ModuleIcon { get { return System.IO.Path.Combine(WorkPath, "CodeCapture.ico"); } }
		public static ControlLibrary.VersionInfo VerInfo { get; private set; } = new ControlLibrary.VersionInfo(Assembly.GetExecutingAssembly());

		public const string ArgsURL = "codecapture-args:";

		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);

			// StoreApp and localPath must be set first, because WorkPath is derived from localPath
			// on the next line.
			StoreApp = ControlLibrary.Libs.GetStoreLocal(Environment.GetCommandLineArgs()[0], "00000A.Publisher.CodeCapture", out string localPath);
			WorkPath = ControlLibrary.AssemblyData.GetFilePath(Assembly.GetExecutingAssembly(), localPath);

			ControlLibrary.ColorTheme.DllHook(false, true);

			// 引数の分離
			string	lang = string.Empty;

			foreach (var arg in ControlLibrary.Libs.ArgumentSplit(e.Args, ArgsURL, out string? _))
			{
				// Matching ignores case, and a later flag overrides an earlier one, so "/ja /en"
				// ends as en-US; with neither flag, lang stays empty.
				switch (arg.ToLower())
				{
				case "/ja":		lang = "ja-JP";		break;
				case "/en":		lang = "en-US";		break;
				}
			}

			CodeCapture.Properties.Resources.Culture	= ControlLibrary.Lang.SetCultureInfo(lang);

			// アイコンファイルのコピー
			if (StoreApp)
			{
				// Must run after WorkPath is set, since ModuleIcon is built from it.
				ControlLibrary.Libs.CopyModuleIcon(ModuleIcon, _moduleIcon, false);
			}

			CodeCapture.Properties.Settings.Default.LoadSetting();

			MainWindow	mainWnd = new MainWindow();

			mainWnd.Show();
		}

		protected override void OnExit(ExitEventArgs e)
		{
			// Releases what DllHook installed in OnStartup.
			ControlLibrary.ColorTheme.DllFree();
			
			base.OnExit(e);
		}

	/// <summary>
	/// バージョン情報を表示する
	/// </summary>
	public void AboutDlg(nint hwnd)
	{
		string		archives = StoreApp ? "https://codecapture.example/article/CodeCapture.html" : "https://downloads.example/soft/CodeCapture.html";

		//	表示用データを格納
		VerInfo.Title		= CodeCapture.Properties.Resources.M_Title + " Version " + VerInfo.VersionStr;
		VerInfo.VectorUrl	= archives;
		VerInfo.Copyright	= "Copyright 2023-2025.";
		// The dialog icon comes from the packed resource, not the copied file.
		VerInfo.IconImage	= new System.Windows.Media.Imaging.BitmapImage(new Uri(_moduleIcon));

		//	表示
		var	dlg = new ControlLibrary.AboutDialog(VerInfo);

		dlg.ShowDialog( hwnd, null );
	}
	}
}
