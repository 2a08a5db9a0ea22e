// Stand-in for the maker's library alleNor.Common: only what Bildfpl calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace alleNor.Common.UserControls
{
	/// <summary>
	/// A button that chooses a font and its colour, and shows the choice.
	/// </summary>
	public class FontDialogButton : Button
	{
		private Font _selectedFont;
		private Color _selectedColor;

		public Font SelectedFont
		{
			get { return _selectedFont; }
			set
			{
				_selectedFont = value;
				if (value != null)
					Text = string.Format("{0}, {1}pt {2}", value.Name, value.SizeInPoints, value.Style);
			}
		}

		public Color SelectedColor
		{
			get { return _selectedColor; }
			set
			{
				_selectedColor = value;
				ForeColor = value.IsEmpty ? SystemColors.ControlText : value;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (var dialog = new FontDialog { ShowColor = true, Font = SelectedFont ?? Font, Color = SelectedColor })
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				SelectedFont = dialog.Font;
				SelectedColor = dialog.Color;
			}
		}
	}
}
