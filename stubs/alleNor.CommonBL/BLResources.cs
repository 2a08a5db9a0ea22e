// Stand-in for the maker's library alleNor.CommonBL: only what Bildfpl calls.
using System.Globalization;

namespace alleNor.CommonBL
{
	public static class BLResources
	{
		public static string Error
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" ? "Error" : "Fehler"; }
		}
	}
}
