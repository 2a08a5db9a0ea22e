// Stand-in for the maker's library alleNor.Common: only what Bildfpl calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace alleNor.Common.UserControls
{
	/// <summary>
	/// A button that chooses a colour and shows it as its background.
	/// </summary>
	public class ColorDialogButton : Button
	{
		private Color _selectedColor;

		public Color SelectedColor
		{
			get { return _selectedColor; }
			set
			{
				_selectedColor = value;
				BackColor = value.IsEmpty ? SystemColors.Control : value;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (var dialog = new ColorDialog { Color = SelectedColor })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					SelectedColor = dialog.Color;
			}
		}
	}
}
