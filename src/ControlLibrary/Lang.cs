using System.Globalization;

namespace ControlLibrary
{
	/// <summary>
	/// 表示言語
	/// </summary>
	public static class Lang
	{
		/// <summary>
		/// スレッドの UI カルチャーを lang (空ならシステムのもの)にして返す
		/// </summary>
		public static CultureInfo SetCultureInfo(string lang)
		{
			CultureInfo	culture = string.IsNullOrEmpty(lang) ? CultureInfo.CurrentUICulture : new CultureInfo(lang);
			Thread.CurrentThread.CurrentUICulture = culture;
			return culture;
		}
	}
}
