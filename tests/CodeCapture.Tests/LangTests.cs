using CodeCapture.Properties;
using ControlLibrary;
using Xunit;

namespace CodeCapture.Tests
{
	public class LangTests
	{
		// App.OnStartup の /ja, /en と同じ切り替え
		[Fact]
		public void LanguageSwitchPicksTheSatelliteStrings()
		{
			Resources.Culture = Lang.SetCultureInfo("ja-JP");
			Assert.Equal("コードキャプチャー", Resources.M_Title);
			Assert.Equal("ja-JP", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);

			Resources.Culture = Lang.SetCultureInfo("en-US");
			Assert.Equal("Code capture", Resources.M_Title);
			Assert.Equal("Image save failure.", Resources.E_ImgSave);
		}
	}
}
