// Stand-in for the maker's library alleNor.Common: only what Bildfpl calls.
using System.Windows.Forms;

namespace alleNor.Common.Forms
{
	/// <summary>
	/// Base of modal dialogs.
	/// </summary>
	public class Dialog : Form
	{
		public Dialog()
		{
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
		}
	}
}
