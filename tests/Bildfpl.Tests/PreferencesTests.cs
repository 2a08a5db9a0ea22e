/*
 * Tests of the preferences dialog and the language menu. They restart Main within a single test to
 * see which settings survive a restart. Each dialog is filled or read inside the answer handler
 * that ProgramTestBase runs while the dialog is modal. The last test reads the example schedule
 * embedded in the program's resources.
 */
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Bildfpl.UserControls;
using BildfplBL.Entities;
using BildfplBL.Serializers;
using PdfSharp.Drawing;
using Xunit;

namespace Bildfpl.Tests
{
	public class PreferencesTests : ProgramTestBase
	{
		/// <summary>
		/// Values read inside a dialog handler are kept here so they can be asserted after the
		/// dialog has closed.
		/// </summary>
		private XUnit _shown;
		private bool _autoSave;

		/// <summary>
		/// The handler must be set before the click, because the click waits in the modal dialog
		/// until the timer answers it.
		/// </summary>
		private void OpenPreferences(System.Action<OptionsDialog> act, DialogResult result)
		{
			AnswerDialogs(x => { act((OptionsDialog)x); return result; });
			Menu("mnuExtrasPreferences").PerformClick();
		}

		private XUnitNumericUpDown TopMargin(Form dialog)
		{
			return Find<XUnitNumericUpDown>(dialog, "udTopMargin");
		}

		[Fact]
		public void SavedPreferencesAreShownAfterRestart()
		{
			StartMain();
			// Cancel without cmdSave drops the 30 mm, so after the restart the dialog shows 15mm
			// again. With cmdSave pressed before Cancel, 30mm survives the restart.
			OpenPreferences(x => TopMargin(x).SelectedUnit = XUnit.FromMillimeter(30), DialogResult.Cancel);
			Main.Close();
			StartMain();
			OpenPreferences(x => _shown = TopMargin(x).SelectedUnit, DialogResult.Cancel);
			Assert.Equal("15mm", _shown.ToString());

			OpenPreferences(x => { TopMargin(x).SelectedUnit = XUnit.FromMillimeter(30); Find<Button>(x, "cmdSave").PerformClick(); }, DialogResult.Cancel);
			Main.Close();
			StartMain();
			OpenPreferences(x => _shown = TopMargin(x).SelectedUnit, DialogResult.Cancel);
			Assert.Equal("30mm", _shown.ToString());
		}

		[Fact]
		public void MarginTypedKeyByKeyKeepsItsTextAndIsValidated()
		{
			string typed = null;
			bool validated = false;
			StartMain();
			OpenPreferences(x =>
			{
				TopMargin(x).Validating += (sender, e) => validated = true;
				// ValidateChildren must raise Validating on the margin control.
				x.ValidateChildren();
				TextBox text = TopMargin(x).Controls.OfType<TextBox>().Single();
				text.SelectAll();
				// Each key replaces the selection one character at a time, so after every partial
				// entry, such as 2 or 25m, the box must still end with the full 25mm.
				foreach (char key in "25mm")
					text.SelectedText = key.ToString();
				typed = text.Text;
				_shown = TopMargin(x).SelectedUnit;
			}, DialogResult.Cancel);
			Assert.True(validated);
			Assert.Equal("25mm", typed);
			Assert.Equal("25mm", _shown.ToString());
		}

		[Fact]
		public void AutoSaveStoresThePreferencesOnClose()
		{
			StartMain();
			// The box is checked and confirmed with OK, and the settings are then stored when Main
			// closes.
			OpenPreferences(x => { Find<CheckBox>(x, "chkAutoSavePreferences").Checked = true; Find<Button>(x, "cmdOK").PerformClick(); }, DialogResult.OK);
			Main.Close();
			StartMain();
			OpenPreferences(x => _autoSave = Find<CheckBox>(x, "chkAutoSavePreferences").Checked, DialogResult.Cancel);
			Assert.True(_autoSave);
		}

		[Fact]
		public void ChosenLanguageIsUsedFromTheNextStart()
		{
			StartMain();
			AnswerDialogs(x => DialogResult.OK);
			// The language submenu is the last drop-down item of mnuExtras. The menu stays German
			// until the restart, then shows the English text.
			var languages = (ToolStripMenuItem)Menu("mnuExtras");
			languages.DropDownItems.OfType<ToolStripMenuItem>().Last().DropDownItems.Cast<ToolStripItem>().Single(x => x.Text == "English").PerformClick();
			Assert.Equal("&Datei", Menu("mnuFile").Text);
			Main.Close();
			StartMain();
			Assert.Equal("&File", Menu("mnuFile").Text);
		}

		[Fact]
		public void ExampleScheduleHasStationsAndTrains()
		{
			// Reads the example schedule's bytes from the program's embedded resources and parses
			// them like a file.
			var bytes = (byte[])new ResourceManager("Bildfpl.Properties.Resources", typeof(Main).Assembly).GetObject("ExampleFpl");
			Fpl example = new FplSerializer().Deserialize(new MemoryStream(bytes));
			Assert.True(example.StopStations.Count >= 4);
			Assert.Equal(3, example.Trains.Count);
			Assert.Contains(example.Trains, x => x.GetDirection() == TrainDirection.Backward);
		}
	}
}
