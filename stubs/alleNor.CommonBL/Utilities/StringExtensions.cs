// Stand-in for the maker's library alleNor.CommonBL: only what Bildfpl calls.
namespace alleNor.CommonBL.Utilities
{
	public static class StringExtensions
	{
		/// <summary>
		/// Replaces every occurrence of each of the given characters by newValue.
		/// </summary>
		public static string Replace(this string s, char[] chars, string newValue)
		{
			foreach (char c in chars)
				s = s.Replace(c.ToString(), newValue);
			return s;
		}
	}
}
