/*
 * UI tests that drive the Main window through ProgramTestBase. They open schedule files written
 * with the serializer helpers, click menu items by name, type into grid cells, fire mouse
 * handlers, and then check the grid, the dialogs, the window title and the saved bytes. Grid
 * column 0 holds the station name, column 1 the typed distance and column 2 the distance from the
 * previous station. Each train then adds an arrival column and a departure column, in train order.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BildfplBL.Entities;
using BildfplBL.Serializers;
using Bildfpl.UserControls;
using PdfSharp.Drawing;
using Xunit;

namespace Bildfpl.Tests
{
	public class MainTests : ProgramTestBase
	{
		[Fact]
		public void StartsWithBlankScheduleAndMenuTexts()
		{
			StartMain();
			Assert.Equal("&Datei", Menu("mnuFile").Text);
			Assert.Equal("&Neu", Menu("mnuFileNew").Text);
			Assert.EndsWith("Fahrplan 1.fpl", Main.Text);
			// A blank schedule has only the three station columns and one row, the grid's new row.
			Assert.Equal(3, Grid.Columns.Count);
			Assert.Equal(1, Grid.Rows.Count);
		}

		[Fact]
		public void OpenPutsTrainsIntoColumnsAndSaveWritesThemBack()
		{
			Fpl fpl = FplSerializerTests.CreateFpl();
			string path = WriteFile(fpl);
			StartMain();
			Main.OpenFile(path);

			// Two trains add two columns each, so RB 1 is in columns 3 and 4, and RB 2 is in 5
			// (arrival) and 6 (departure).
			Assert.Equal(3 + 2 * 2, Grid.Columns.Count);
			var arrival = (DataGridViewTrainStopColumn)Grid.Columns[5];
			Assert.Equal("RB 2", arrival.TrainName);
			// Both columns of a train return the same pair object, and its ArrivalColumn is the
			// first of the two.
			Assert.Same(arrival.GetPair().ArrivalColumn, arrival);
			Assert.Same(arrival.GetPair(), ((DataGridViewTrainStopColumn)Grid.Columns[6]).GetPair());
			Assert.Equal(FplSerializerTests.At(8, 30), Grid[5, 0].Value);
			Assert.Equal(FplSerializerTests.At(8, 5), Grid[6, 2].Value);
			// Column 2 shows the step from the previous station: 15.5 − 7.25 = 8.25 for Seefeld.
			Assert.Equal(8.25m, Grid[2, 2].Value);

			// Deleting the file first means the read below sees only what Save writes back to the
			// path the file was opened from.
			File.Delete(path);
			Menu("mnuFileSave").PerformClick();
			FplSerializerTests.AssertEqual(fpl, FplSerializerTests.Deserialize(File.ReadAllBytes(path)));

			// A station inserted and left empty is saved with distance 0 over the file written before.
			Grid.CurrentCell = Grid[0, 1];
			Menu("mnuGraphInsertStation").PerformClick();
			Menu("mnuFileSave").PerformClick();
			Assert.Equal(new[] { 0m, 0m, 7.25m, 15.5m }, FplSerializerTests.Deserialize(File.ReadAllBytes(path)).StopStations.Values.Select(x => x.Distance));
		}

		[Fact]
		public void BrokenFileShowsMessageAndKeepsSchedule()
		{
			string path = Path.Combine(Folder, "broken.fpl");
			// The version byte 9 is unreadable, so opening shows one message and keeps the blank
			// three-column schedule.
			File.WriteAllBytes(path, new byte[] { 9, 0, 1 });
			StartMain();
			AnswerDialogs(x => DialogResult.OK);
			Main.OpenFile(path);
			Assert.Single(Dialogs);
			Assert.Equal(3, Grid.Columns.Count);
		}
	
		[Fact]
		public void NewAsksToSaveChangesAndStartsTheNextBlankSchedule()
		{
			StartMain();
			AnswerDialogs(x => DialogResult.OK);
			// Adding a train with its dialog answered OK adds two columns and leaves the schedule
			// changed.
			Menu("mnuGraphAddTrain").PerformClick();
			Assert.Equal(5, Grid.Columns.Count);

			// New first asks whether to save the changes, and No discards them. That makes two
			// dialogs in all, and the title moves on to the next number.
			AnswerDialogs(x => DialogResult.No);
			Menu("mnuFileNew").PerformClick();
			Assert.Equal(2, Dialogs.Count);
			Assert.Equal(3, Grid.Columns.Count);
			Assert.EndsWith("Fahrplan 2.fpl", Main.Text);
		}

		[Fact]
		public void ClosingWithChangesAsksAndCancelKeepsTheWindow()
		{
			StartMain();
			Grid.CurrentCell = Grid[0, 0];
			Menu("mnuGraphInsertStation").PerformClick();
			// Cancel on the save question keeps the window open; No on the second close lets it
			// close.
			AnswerDialogs(x => DialogResult.Cancel);
			Main.Close();
			Assert.Single(Dialogs);
			Assert.True(Main.Visible);

			AnswerDialogs(x => DialogResult.No);
			Main.Close();
			Assert.False(Main.Visible);
		}

		[Fact]
		public void NewAfterScrollingRightShowsTheStationColumnsAgain()
		{
			StartMain();
			Main.OpenFile(WriteFile(FplSerializerTests.CreateFpl()));
			// Making the last train column current scrolls the grid right, so column 0 is out of
			// view and has zero display width.
			Grid.CurrentCell = Grid[Grid.ColumnCount - 1, 0];
			Assert.Equal(0, Grid.GetColumnDisplayRectangle(0, false).Width);

			Menu("mnuFileNew").PerformClick();
			// Refresh lays the grid out again, so the display rectangle reflects the scroll
			// position after New.
			Grid.Refresh();
			Assert.NotEqual(0, Grid.GetColumnDisplayRectangle(0, false).Width);
		}

		[Fact]
		public void TimesAreParsedAndWrongEntriesShownOnTheirRow()
		{
			StartMain();
			Main.OpenFile(WriteFile(FplSerializerTests.CreateFpl()));
			// Four digits without a colon are read as hour and minute, and the date part becomes
			// today, not the date from the file.
			Type(3, 0, "0730");
			Assert.Equal(DateTime.Today.AddHours(7.5), Grid[3, 0].Value);
			Type(4, 0, "07:45");
			Assert.Equal(DateTime.Today.AddHours(7.75), Grid[4, 0].Value);

			// An unparsable time leaves an error text on its row. DoEvents lets queued messages
			// run before that text is compared with the status strip.
			Type(3, 1, "abc");
			Application.DoEvents();
			Assert.NotEmpty(Grid.Rows[1].ErrorText);
			Assert.Equal(Grid.Rows[1].ErrorText, Main.Controls.OfType<StatusStrip>().Single().Items[0].Text);
		}

		[Fact]
		public void InsertingAndRemovingStationsKeepsRelativeDistances()
		{
			StartMain();
			Main.OpenFile(WriteFile(FplSerializerTests.CreateFpl()));
			Grid.CurrentCell = Grid[0, 1];
			Menu("mnuGraphInsertStation").PerformClick();
			// After inserting a station at row 1 and typing 5, the steps become 0, 5, 7.25 − 5 =
			// 2.25 and 15.5 − 7.25 = 8.25.
			Type(1, 1, "5");
			Assert.Equal(new[] { 0m, 5m, 2.25m, 8.25m }, Enumerable.Range(0, 4).Select(i => (decimal)Grid[2, i].Value));

			// Yes answers the question before the station is removed.
			AnswerDialogs(x => DialogResult.Yes);
			Grid.ClearSelection();
			Grid[0, 2].Selected = true;
			Menu("mnuGraphRemoveStation").PerformClick();
			// Removing the old Bergheim row merges its two steps, so Seefeld's step becomes 15.5 −
			// 5 = 10.5.
			Assert.Equal(new[] { 0m, 5m, 10.5m }, Enumerable.Range(0, 3).Select(i => (decimal)Grid[2, i].Value));
		}

		[Fact]
		public void TrainsAreAddedInsertedEditedAndRemovedAsShown()
		{
			string path = WriteFile(FplSerializerTests.CreateFpl());
			StartMain();
			Main.OpenFile(path);
			// The handler fills the train dialog as a user would. Inserting at column 6, RB 2's
			// departure, places the new train before RB 2, which moves RB 2 to columns 7 and 8.
			AnswerDialogs(x => { ((TrainDataForm)x).TrainName = "IC 7"; ((TrainDataForm)x).TrainColor = System.Drawing.Color.Green; return DialogResult.OK; });
			Grid.CurrentCell = Grid[6, 0];
			Menu("mnuGraphInsertTrain").PerformClick();
			Assert.Equal("IC 7", ((DataGridViewTrainStopColumn)Grid.Columns[5]).TrainName);
			Assert.Equal("RB 2", ((DataGridViewTrainStopColumn)Grid.Columns[7]).TrainName);

			// Both columns of one train selected are one train: the dialog comes without a question.
			AnswerDialogs(x => { ((TrainDataForm)x).TrainName = "RB 9"; return DialogResult.OK; });
			Grid.ClearSelection();
			Grid[7, 0].Selected = Grid[8, 0].Selected = true;
			Menu("mnuGraphEditTrainData").PerformClick();
			Assert.IsType<TrainDataForm>(Dialogs.Last());
			Assert.Equal("RB 9", ((DataGridViewTrainStopColumn)Grid.Columns[8]).TrainName);

			AnswerDialogs(x => DialogResult.Yes);
			Grid.ClearSelection();
			// Column 3 is RB 1's arrival, so RB 1 is removed, and the file keeps IC 7 and the
			// renamed RB 2 with RB 2's original times.
			Grid[3, 0].Selected = true;
			Menu("mnuGraphRemoveTrain").PerformClick();
			Menu("mnuFileSave").PerformClick();

			Fpl saved = FplSerializerTests.Deserialize(File.ReadAllBytes(path));
			Assert.Equal(new[] { "IC 7", "RB 9" }, saved.Trains.Select(x => x.Name));
			Assert.Equal(System.Drawing.Color.Green.ToArgb(), saved.Trains[0].Color.ToArgb());
			Assert.Equal(FplSerializerTests.At(8, 30), saved.Trains[1].Stops[0].Arrival);
			Assert.Equal(FplSerializerTests.At(8, 5), saved.Trains[1].Stops[2].Departure);
		}

		[Fact]
		public void TrainIsAddedWhileTheCurrentCellIsOnTheNewRow()
		{
			StartMain();
			// One station is typed in first, so the grid's new row lies below it when a train is
			// added with the current cell on that row.
			Type(0, 0, "Nordhafen");
			Type(1, 0, "0");
			Grid.CurrentCell = Grid[1, Grid.NewRowIndex];
			AnswerDialogs(x => DialogResult.OK);
			Menu("mnuGraphAddTrain").PerformClick();
			Grid.Refresh();
			Application.DoEvents();
			// The new row must have cells for the added train too: 3 station cells + 2 train cells
			// = 5.
			Assert.Equal(5, Grid.Rows[Grid.NewRowIndex].Cells.Count);

			// A wrong entry still in edit on the new row is dropped.
			Type(1, Grid.NewRowIndex, "x");
			Menu("mnuGraphAddTrain").PerformClick();
			Grid.Refresh();
			Application.DoEvents();
			// A second train brings the new row to 3 + 2 × 2 = 7 cells.
			Assert.Equal(7, Grid.Rows[Grid.NewRowIndex].Cells.Count);
		}

		[Fact]
		public void RightClickOnATrainCellOrHeaderReachesTheTrainCommands()
		{
			StartMain();
			Main.OpenFile(WriteFile(FplSerializerTests.CreateFpl()));
			ToolStripItem remove = Grid.ContextMenuStrip.Items["mnuContextRemoveTrain"];
			// Train commands in the context menu stay disabled until a train cell or train header
			// is the target.
			Assert.False(remove.Enabled);

			// A right click on column 5, row 1 targets RB 2, so removing it leaves RB 1 as the
			// last train.
			Mouse("OnMouseDown", 5, 1, MouseButtons.Right, 1);
			Assert.True(remove.Enabled);
			AnswerDialogs(x => DialogResult.Yes);
			remove.PerformClick();
			Assert.Equal("RB 1", ((DataGridViewTrainStopColumn)Grid.Columns[Grid.ColumnCount - 1]).TrainName);

			Grid.CurrentCell = Grid[0, 0];
			Assert.False(remove.Enabled);
			// Row −1 means the column header. Both mouse down and mouse click are sent, as a real
			// right click would produce.
			Mouse("OnMouseDown", 3, -1, MouseButtons.Right, 1);
			Mouse("OnMouseClick", 3, -1, MouseButtons.Right, 1);
			Assert.True(remove.Enabled);
		}

		[Fact]
		public void DoubleClickOnATrainHeaderEditsThatTrain()
		{
			StartMain();
			Main.OpenFile(WriteFile(FplSerializerTests.CreateFpl()));
			AnswerDialogs(x => { ((TrainDataForm)x).TrainName = "RB 9"; return DialogResult.OK; });
			// A double click on a station header (column 1) opens no dialog. Column 6 is RB 2's
			// departure header, so that double click opens RB 2's train dialog.
			Mouse("OnMouseDoubleClick", 1, -1, MouseButtons.Left, 2);
			Assert.Empty(Dialogs);

			Mouse("OnMouseDoubleClick", 6, -1, MouseButtons.Left, 2);
			Assert.Single(Dialogs);
			Assert.Equal("RB 9", ((DataGridViewTrainStopColumn)Grid.Columns[5]).TrainName);
		}

		[Fact]
		public void EditedTitleIsSaved()
		{
			string path = WriteFile(FplSerializerTests.CreateFpl());
			StartMain();
			Main.OpenFile(path);
			AnswerDialogs(x => { x.Controls.OfType<TextBox>().Single().Text = "Neuer Titel"; return DialogResult.OK; });
			Menu("mnuGraphEditTitle").PerformClick();
			// The trailing asterisk in the title marks unsaved changes.
			Assert.EndsWith("*", Main.Text);
			Menu("mnuFileSave").PerformClick();
			Assert.Equal("Neuer Titel", FplSerializerTests.Deserialize(File.ReadAllBytes(path)).Title);
		}

		[Fact]
		public void GraphIsWrittenToTheTempFolderAndDeletedOnClose()
		{
			StartMain();
			Main.OpenFile(WriteFile(FplSerializerTests.CreateFpl()));
			Grid.CurrentCell = Grid[0, 1];
			Menu("mnuGraphInsertStation").PerformClick();
			Menu("mnuGraphCreate").PerformClick();
			// Creating the graph writes exactly one file matching test_*.pdf to the temp folder,
			// and it starts with the PDF header.
			string pdf = Directory.GetFiles(Path.GetTempPath(), "test_*.pdf").Single();
			Assert.StartsWith("%PDF", File.ReadAllText(pdf));

			// Margins wider than the page: the graph cannot be drawn and is not reported as created.
			AnswerDialogs(x => { Find<XUnitNumericUpDown>(x, "udLeftMargin").SelectedUnit = XUnit.FromMillimeter(500); Find<Button>(x, "cmdOK").PerformClick(); return DialogResult.OK; });
			Menu("mnuExtrasPreferences").PerformClick();
			Assert.ThrowsAny<Exception>(() => Menu("mnuGraphCreate").PerformClick());
			Assert.DoesNotContain(".pdf", Main.Controls.OfType<StatusStrip>().Single().Items[0].Text);
			AnswerDialogs(x => DialogResult.No);
			Main.Close();
			// Closing with No to the save question also deletes the generated PDF.
			Assert.False(File.Exists(pdf));
		}

		/// <summary>
		/// Calls DataGridView's protected mouse handler by reflection, at a point 5 pixels inside
		/// the cell's displayed rectangle, so the grid reacts as if clicked. The cell must be on
		/// screen, because GetCellDisplayRectangle is empty for hidden cells.
		/// </summary>
		private void Mouse(string method, int column, int row, MouseButtons button, int clicks)
		{
			var bounds = Grid.GetCellDisplayRectangle(column, row, false);
			typeof(DataGridView).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(Grid, new object[] { new MouseEventArgs(button, clicks, bounds.X + 5, bounds.Y + 5, 0) });
		}

		/// <summary>
		/// Sets the text in the editing control and commits it, so the grid parses and validates it
		/// as typed input.
		/// </summary>
		private void Type(int column, int row, string text)
		{
			Grid.CurrentCell = Grid[column, row];
			Grid.BeginEdit(true);
			Grid.EditingControl.Text = text;
			Grid.EndEdit();
		}
	}
}
