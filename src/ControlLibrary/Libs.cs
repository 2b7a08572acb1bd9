using System.ComponentModel;
using System.IO;
using System.Windows.Resources;

namespace ControlLibrary
{
	/// <summary>
	/// 起動と設定の処理
	/// </summary>
	public static class Libs
	{
		/// <summary>
		/// 設定ファイルの文字列を T にする。読めなければ既定値を返す
		/// </summary>
		public static T CheckValue<T>(string value, T defaultValue)
		{
			if (string.IsNullOrEmpty(value)) return defaultValue;

			try
			{
				return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
			}
			catch (Exception)
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// ストア アプリとして実行中か。そうならパッケージの LocalState フォルダーを返す
		/// </summary>
		public static bool GetStoreLocal(string exePath, string packageName, out string localPath)
		{
			localPath = string.Empty;
			string[]	dirs = exePath.Split('\\', '/');
			int			index = Array.FindIndex(dirs, s => s.Equals("WindowsApps", StringComparison.OrdinalIgnoreCase));
			if (index < 0 || index + 1 >= dirs.Length) return false;

			// パッケージのフォルダー名 : 名前_バージョン_CPU_リソース_発行者ID
			string	publisherId = dirs[index + 1].Split('_').Last();
			localPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Packages", $"{packageName}_{publisherId}", "LocalState");
			return true;
		}

		/// <summary>
		/// 引数のスイッチ。prefix の URL で起動されたときは URL の後ろを分ける
		/// </summary>
		/// <param name="rest">スイッチでない引数</param>
		public static string[] ArgumentSplit(string[] args, string prefix, out string? rest)
		{
			if (1 == args.Length && args[0].StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				args = Uri.UnescapeDataString(args[0].Substring(prefix.Length)).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

			rest = args.FirstOrDefault(s => !s.StartsWith("/"));
			return args;
		}

		/// <summary>
		/// アイコンのリソースをファイルに書き出す
		/// </summary>
		public static void CopyModuleIcon(string path, string packUri, bool overwrite)
		{
			if (!overwrite && File.Exists(path)) return;

			StreamResourceInfo	info = Application.GetResourceStream(new Uri(packUri));
			using (var fs = File.Create(path))
				info.Stream.CopyTo(fs);
		}
	}
}
