using System.Globalization;

namespace Lib.Utils
{
	public static class LocaleHelper
	{
		/// <summary>
		/// The user's language as a two-letter ISO 639-1 code, e.g. "en".
		/// </summary>
		public static string GetLanguageCode() => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
	}
}
