using System.Windows.Media;

namespace ControlLibrary
{
	/// <summary>
	/// バージョン情報ダイアログに出すデータ
	/// </summary>
	public class VersionInfo
	{
		public VersionInfo(Assembly assembly)
		{
			Version	version = assembly.GetName().Version;

			VersionStr = $"{version.Major}.{version.Minor}.{version.Build}";
			VersionNum = version.Major * 10 + version.Minor;
		}

		public string		VersionStr { get; }
		public int			VersionNum { get; }
		public string		Title { get; set; } = string.Empty;
		public string		VectorUrl { get; set; } = string.Empty;
		public string		Copyright { get; set; } = string.Empty;
		public ImageSource?	IconImage { get; set; }
	}
}
