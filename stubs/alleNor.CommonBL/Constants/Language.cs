// Stand-in for the maker's library alleNor.CommonBL: only what Bildfpl calls.
namespace alleNor.CommonBL.Constants
{
	/// <summary>
	/// UI languages; the lower-case name is the culture name ("de", "en").
	/// </summary>
	public enum Language
	{
		De,
		En
	}
}
