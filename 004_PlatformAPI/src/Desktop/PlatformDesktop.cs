/*
 * Base for the desktop platforms. It stores files under the per-user local application data
 * folder, restarts by launching the executable again, and maps the installed UI culture to a game
 * language. Subclasses fill in the user, achievements and UGC.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace PlatformAPI.Desktop
{
	/// <summary>
	/// What the desktop variants share: files under the local data directory, restart by starting
	/// the game again, and the language of the system.
	/// </summary>
	public abstract class PlatformDesktop : Platform
	{
		protected PlatformDesktop()
		{
			// Storage keeps this platform so its paths follow CurrentUser after a user change.
			Storage = new StorageDesktop(this);
		}

		public override bool CanRestart => true;

		public static string GetLocalDataDirectory()
		{
			// DoNotVerify returns the path even if the folder is missing; InitializeInternals
			// creates it.
			string localData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify);
			return Path.Combine(localData, GlobalSettings.studioName, GlobalSettings.gameName);
		}

		public override void Restart()
		{
			// Starts a second process of the same executable; this process is not ended here.
			Process.Start(Environment.ProcessPath);
		}

		public override PlatformLanguage DetectLanguage()
		{
			CultureInfo culture = CultureInfo.InstalledUICulture;
			switch (culture.TwoLetterISOLanguageName)
			{
				case "pl": return PlatformLanguage.Polish;
				case "de": return PlatformLanguage.German;
				case "es": return PlatformLanguage.Spanish;
				case "fr": return PlatformLanguage.French;
				case "pt": return PlatformLanguage.BrazilianPortuguese;
				case "ru": return PlatformLanguage.Russian;
				case "ja": return PlatformLanguage.Japanese;
				case "ko": return PlatformLanguage.Korean;
				// Taiwan, Hong Kong, Macau and any Hant-script culture map to Traditional Chinese.
				// Others, such as zh-CN, map to Simplified Chinese.
				case "zh": return culture.Name is "zh-TW" or "zh-HK" or "zh-MO" || culture.Name.StartsWith("zh-Hant") ? PlatformLanguage.TraditionalChinese : PlatformLanguage.SimplifiedChinese;
				default: return PlatformLanguage.English;
			}
		}
	}
}
