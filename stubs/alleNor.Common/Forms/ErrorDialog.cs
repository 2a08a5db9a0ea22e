// Stand-in for the maker's library alleNor.Common: only what Bildfpl calls.
using System;
using System.Windows.Forms;
using alleNor.CommonBL;
using alleNor.CommonBL.Entities;

namespace alleNor.Common.Forms
{
	public static class ErrorDialog
	{
		public static void Show(string message, Exception exception, ProgSettings settings)
		{
			MessageBox.Show(message + Environment.NewLine + Environment.NewLine + exception.Message, BLResources.Error,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
