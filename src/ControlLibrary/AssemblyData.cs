using System.IO;

namespace ControlLibrary
{
	public static class AssemblyData
	{
		/// <summary>
		/// 作業フォルダー : localPath があればそこ、なければアセンブリのフォルダー
		/// </summary>
		public static string GetFilePath(Assembly assembly, string localPath)
			=> string.IsNullOrEmpty(localPath) ? Path.GetDirectoryName(assembly.Location) : localPath;
	}
}
