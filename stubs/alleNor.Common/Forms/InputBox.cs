// Stand-in for the maker's library alleNor.Common: only what Bildfpl calls.
using System.Drawing;
using System.Windows.Forms;

namespace alleNor.Common.Forms
{
	public static class InputBox
	{
		/// <summary>
		/// Asks for a text, prefilled with value; OK writes the text back to value.
		/// </summary>
		public static DialogResult Show(string title, string prompt, ref string value)
		{
			using (var dialog = new Dialog { Text = title, ClientSize = new Size(360, 100), FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false })
			{
				var text = new TextBox { Text = value, Location = new Point(12, 35), Width = 336 };
				var ok = new Button { Text = UIResources.Btn_OK, DialogResult = DialogResult.OK, Location = new Point(192, 68) };
				var cancel = new Button { Text = UIResources.Btn_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(273, 68) };
				dialog.Controls.AddRange(new Control[] { new Label { Text = prompt, Location = new Point(12, 12), AutoSize = true }, text, ok, cancel });
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				DialogResult result = dialog.ShowDialog();
				if (result == DialogResult.OK)
					value = text.Text;
				return result;
			}
		}
	}
}
