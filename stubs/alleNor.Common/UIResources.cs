// Stand-in for the maker's library alleNor.Common: only what Bildfpl calls.
using System.Globalization;

namespace alleNor.Common
{
	public static class UIResources
	{
		private static bool English
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en"; }
		}

		public static string Btn_OK
		{
			get { return "OK"; }
		}

		public static string Btn_Cancel
		{
			get { return English ? "Cancel" : "Abbrechen"; }
		}

		internal static string Language
		{
			get { return English ? "Language" : "Sprache"; }
		}

		internal static string LanguageFromNextStart
		{
			get { return English ? "The language applies from the next start." : "Die Sprache gilt ab dem nächsten Start."; }
		}
	}
}
