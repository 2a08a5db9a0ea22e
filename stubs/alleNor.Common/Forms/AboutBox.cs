// Stand-in for the maker's library alleNor.Common: only what Bildfpl calls.
using System.Drawing;
using System.Windows.Forms;

namespace alleNor.Common.Forms
{
	/// <summary>
	/// The program's image, name and version, and its licence text.
	/// </summary>
	public class AboutBox : Dialog
	{
		public AboutBox(Image image, string license)
		{
			Text = Application.ProductName;
			ClientSize = new Size(400, 220);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			var ok = new Button { Text = UIResources.Btn_OK, DialogResult = DialogResult.OK, Location = new Point(310, 185) };
			Controls.Add(new PictureBox { Image = image, Location = new Point(12, 12), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.CenterImage });
			Controls.Add(new Label { Text = Application.ProductName + " " + Application.ProductVersion, Location = new Point(70, 12), AutoSize = true });
			Controls.Add(new TextBox { Text = license, Multiline = true, ReadOnly = true, Location = new Point(70, 40), Size = new Size(315, 135) });
			Controls.Add(ok);
			AcceptButton = CancelButton = ok;
		}
	}
}
