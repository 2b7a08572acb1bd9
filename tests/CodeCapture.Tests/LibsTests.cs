using System;
using System.IO;
using System.Reflection;
using ControlLibrary;
using Xunit;

namespace CodeCapture.Tests
{
	public class LibsTests
	{
		// Setting.xml の値
		[Fact]
		public void CheckValueReadsGoodTextAndFallsBackOnBadOrEmpty()
		{
			Assert.Equal(12, Libs.CheckValue("12", 0));
			Assert.True(Libs.CheckValue("True", false));
			Assert.Equal("10,20,370,500", Libs.CheckValue("10,20,370,500", string.Empty));

			Assert.Equal(7, Libs.CheckValue("1.2", 7));
			Assert.False(Libs.CheckValue("yes", false));
			Assert.Equal(7, Libs.CheckValue("", 7));
			Assert.Equal("keep", Libs.CheckValue(null, "keep"));
		}

		// 起動引数
		[Fact]
		public void ArgumentSplitTakesPlainSwitchesAndTheUrlArgument()
		{
			string[] args = { "/ja", "image.png" };
			Assert.Same(args, Libs.ArgumentSplit(args, App.ArgsURL, out string rest));
			Assert.Equal("image.png", rest);

			Assert.Equal(new[] { "/en", "/ja" }, Libs.ArgumentSplit(new[] { "codecapture-args:/en%20/ja" }, App.ArgsURL, out rest));
			Assert.Null(rest);
		}

		// Setting.xml の置き場所
		[Fact]
		public void StoreInstallKeepsSettingsInLocalState()
		{
			Assert.True(Libs.GetStoreLocal(@"C:\Program Files\WindowsApps\00000A.Publisher.CodeCapture_1.1.0.0_x64__8wekyb3d8bbwe\CodeCapture.exe", "00000A.Publisher.CodeCapture", out string localPath));
			string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			Assert.Equal(Path.Combine(local, "Packages", "00000A.Publisher.CodeCapture_8wekyb3d8bbwe", "LocalState"), localPath);
			Assert.Equal(localPath, AssemblyData.GetFilePath(typeof(Libs).Assembly, localPath));

			Assert.False(Libs.GetStoreLocal(@"C:\Tools\CodeCapture\CodeCapture.exe", "00000A.Publisher.CodeCapture", out localPath));
			Assert.Equal(string.Empty, localPath);
			Assert.Equal(Path.GetDirectoryName(typeof(Libs).Assembly.Location), AssemblyData.GetFilePath(typeof(Libs).Assembly, localPath));
		}
	}
}
