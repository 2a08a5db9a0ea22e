// Stand-in for the maker's library alleNor.Common: only what Bildfpl calls.
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using alleNor.CommonBL.Constants;
using alleNor.CommonBL.Entities;

namespace alleNor.Common.Forms
{
	/// <summary>
	/// Base of a program's main window: settings, icon and the language menu.
	/// </summary>
	public class MainForm : Form
	{
		protected ProgSettings Settings { get; set; }

		/// <summary>
		/// The defaults with the user's saved values over them; a saved language becomes the UI
		/// culture, so call this before the form's resources are read.
		/// </summary>
		protected void ReadSettings(ProgSettings defaults)
		{
			Settings = defaults;
			Settings.LoadSettings();
			object language = Settings.GetValueOrDefault<Language?>("Language");
			if (language != null)
				Thread.CurrentThread.CurrentUICulture = ToCulture((Language)language);
		}

		protected void InitializeIcon()
		{
			Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath) ?? Icon;
		}

		/// <summary>
		/// A menu with one item a language; neutralLanguage is the language of the neutral
		/// resources, checked when the UI culture is none of the others.
		/// </summary>
		protected ToolStripMenuItem CreateLanguagesToolStripMenu(Language neutralLanguage, params Language[] languages)
		{
			var menu = new ToolStripMenuItem(UIResources.Language);
			string current = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			bool known = Array.Exists(languages, x => ToCulture(x).Name == current);
			foreach (Language language in languages)
			{
				Language l = language;
				var item = new ToolStripMenuItem(ToCulture(l).NativeName);
				item.Checked = known ? ToCulture(l).Name == current : l == neutralLanguage;
				item.Click += (sender, e) =>
				{
					foreach (ToolStripMenuItem other in menu.DropDownItems)
						other.Checked = other == item;
					Settings.SetValue("Language", l);
					try
					{
						Settings.SaveSettings();
						MessageBox.Show(UIResources.LanguageFromNextStart, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception exception)
					{
						ErrorDialog.Show(UIResources.Language, exception, Settings);
					}
				};
				menu.DropDownItems.Add(item);
			}
			return menu;
		}

		/// <summary>
		/// The update check asks the maker's server, which this stand-in has not: no update menu.
		/// </summary>
		protected ToolStripMenuItem CreateUpdateToolStripMenuOrNull()
		{
			return null;
		}

		private static CultureInfo ToCulture(Language language)
		{
			return new CultureInfo(language.ToString().ToLowerInvariant());
		}
	}
}
