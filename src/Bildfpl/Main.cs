/*
 * Edits a timetable as a grid and keeps it in sync with files and generated PDFs. Each grid row is
 * a station, with name, distance and a derived relative distance, followed by an arrival and
 * departure column pair per train. DataFromUi and DataToUi convert between the grid and an Fpl
 * object. FplSerializer reads and writes that object, and FplPdfCreator renders it to temporary
 * PDFs shown in the embedded browser. Any edit sets IsDataChanged, which puts an asterisk in the
 * caption. New, Open and closing the window first go through MayOverrideData, which can ask to
 * save pending changes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using alleNor.Common.Forms;
using alleNor.CommonBL;
using alleNor.CommonBL.Constants;
using alleNor.CommonBL.Utilities;
using Bildfpl.Properties;
using Bildfpl.UserControls;
using BildfplBL.Serializers;
using BildfplBL.Entities;


namespace Bildfpl
{
	/// <summary>
	/// Settings, ReadSettings, InitializeIcon and the language and update menu builders are
	/// inherited from MainForm, because Main is not partial and defines none of them.
	/// </summary>
	public class Main : MainForm
	{
		/// <summary>
		/// Columns 0 to 2 hold station, distance and relative distance, and trains start at index 3
		/// with two columns each, so two trains give seven columns.
		/// </summary>
		private const int LAST_NON_TRAIN_COLUMN_INDEX = 2;
		/// <summary>
		/// Full path of the user guide PDF under a Help folder next to the executable, or null when
		/// that file does not exist; it decides whether the help items are shown.
		/// </summary>
		private string _helpFile;
		/// <summary>
		/// The schedule title lives outside the grid, so DataFromUi and DataToUi carry it across
		/// explicitly and the title dialog edits it in place.
		/// </summary>
		private string _title;
		/// <summary>
		/// Temporary PDFs written by mnuGraphCreate_Click, kept so Main_FormClosed can delete them.
		/// </summary>
		private readonly IList<string> _createdPdfFiles = new List<string>();
		/// <summary>
		/// Counter behind each new schedule's default title; it is pre-incremented, so the first
		/// new schedule gets number 1.
		/// </summary>
		private int _nextNewNumber;
		private bool _isDataChanged;

		#region toplevel controls

			private System.ComponentModel.IContainer components = null;
			private System.Windows.Forms.DataGridView gridView;
			private System.Windows.Forms.Splitter splitter1;
			private System.Windows.Forms.StatusStrip statusBar;
			private System.Windows.Forms.ToolStripStatusLabel lblStatus;
			private System.Windows.Forms.MenuStrip menuBar;
			private System.Windows.Forms.ToolStripMenuItem mnuFile;
			private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
			private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
			private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
			private System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
			private System.Windows.Forms.ToolStripSeparator mnuFileN1;
			private System.Windows.Forms.ToolStripMenuItem mnuFilePrint;
			private System.Windows.Forms.ToolStripSeparator mnuFileN2;
			private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
			private System.Windows.Forms.ToolStrip toolBar;
			private System.Windows.Forms.ToolStripButton btnNew;
			private System.Windows.Forms.ToolStripButton btnSave;
			private System.Windows.Forms.ToolStripButton btnCreatePDF;
			private System.Windows.Forms.ToolStripMenuItem mnuGraph;
			private System.Windows.Forms.ToolStripMenuItem mnuGraphCreate;
			private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
			private System.Windows.Forms.ToolStripMenuItem mnuGraphEditTitle;
			private System.Windows.Forms.ToolStripMenuItem mnuHelp;
			private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
			private System.Windows.Forms.OpenFileDialog dlgOpenFile;
			private System.Windows.Forms.SaveFileDialog dlgSaveFile;
			private System.Windows.Forms.ToolStripMenuItem mnuExtras;
			private System.Windows.Forms.ToolStripMenuItem mnuExtrasPreferences;
			private System.Windows.Forms.ToolStripSeparator mnuExtrasN1;
			private System.Windows.Forms.ToolStripMenuItem mnuGraphAddTrain;
			private System.Windows.Forms.ToolStripMenuItem mnuGraphRemoveTrain;
			private System.Windows.Forms.ToolStripMenuItem mnuGraphEditTrainData;
			/// <summary>
			/// Container for webBrowser, which shows generated PDFs and the user guide.
			/// </summary>
			private System.Windows.Forms.Panel pnlPdfAcroViewer;
			private System.Windows.Forms.ContextMenuStrip mnuContext;
			private System.Windows.Forms.ToolStripMenuItem mnuContextAddTrain;
			private System.Windows.Forms.ToolStripMenuItem mnuContextRemoveTrain;
			private System.Windows.Forms.ToolStripMenuItem mnuContextEditTrainData;
			private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
			private System.Windows.Forms.ToolStripMenuItem mnuContextCreateGraph;
			private System.Windows.Forms.ToolStripMenuItem mnuContextEditTitle;
			private System.Windows.Forms.ToolStripMenuItem mnuContextInsertStation;
			private System.Windows.Forms.ToolStripMenuItem mnuGraphInsertStation;
			private System.Windows.Forms.ToolStripMenuItem mnuGraphInsertTrain;
			private System.Windows.Forms.ToolStripMenuItem mnuContextInsertTrain;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
			private System.Windows.Forms.ToolStripButton btnAddTrain;
			private System.Windows.Forms.ToolStripButton btnRemoveTrain;
			private System.Windows.Forms.ToolStripButton btnEditTrainData;
			private System.Windows.Forms.ToolStripButton btnOpen;
			private System.Windows.Forms.ToolStripMenuItem mnuHelpGuide;
			private System.Windows.Forms.ToolStripSeparator toolStripSeparatorHelp;
			private System.Windows.Forms.ToolStripButton btnHelp;
			private System.Windows.Forms.ToolStripMenuItem mnuGraphRemoveStation;
			private System.Windows.Forms.ToolStripMenuItem mnuContextRemoveStation;
			/// <summary>
			/// The three fixed columns at indexes 0 to 2; DataToUi removes only the columns after
			/// them.
			/// </summary>
			private System.Windows.Forms.DataGridViewTextBoxColumn colStation;
			private System.Windows.Forms.DataGridViewTextBoxColumn colDistance;
			private System.Windows.Forms.DataGridViewTextBoxColumn colDistanceRelative;
			private WebBrowser webBrowser;
		#endregion toplevel controls

		#region ctor / Init
			/// <summary>
			/// ReadSettings runs first so that Settings is filled before InitializeControls
			/// restores the window state from it, and InitializeComponent must run before
			/// InitializeControls touches any control.
			/// </summary>
			public Main()
			{
				ReadSettings(FplSettings.DefaultSettings);
				InitializeComponent();
				InitializeIcon();
				InitializeControls();
			}

			private void InitializeControls()
			{
				SetStatus(Resources.Ready);
				mnuExtras.DropDownItems.Add(CreateLanguagesToolStripMenu(Language.De, Language.En, Language.De));
				// The update menu is optional and is only added when the base class returns one.
				ToolStripMenuItem updateMenu = CreateUpdateToolStripMenuOrNull();
				if (updateMenu != null)
					mnuExtras.DropDownItems.Add(updateMenu);

				// Each context menu entry takes its text from the matching Graph menu entry, so
				// both menus show the same localized wording.
				mnuContextAddTrain.Text = mnuGraphAddTrain.Text;
				mnuContextInsertTrain.Text = mnuGraphInsertTrain.Text;
				mnuContextRemoveTrain.Text = mnuGraphRemoveTrain.Text;
				mnuContextEditTrainData.Text = mnuGraphEditTrainData.Text;
				mnuContextEditTitle.Text = mnuGraphEditTitle.Text;
				mnuContextCreateGraph.Text = mnuGraphCreate.Text;
				mnuContextInsertStation.Text = mnuGraphInsertStation.Text;
				mnuContextRemoveStation.Text = mnuGraphRemoveStation.Text;

				// All three help entry points are hidden when InitHelpFile found no guide.
				InitHelpFile();
				mnuHelpGuide.Visible = (_helpFile != null);
				btnHelp.Visible = (_helpFile != null);
				toolStripSeparatorHelp.Visible = (_helpFile != null);

				// Typing distances as Decimal makes the grid parse input to decimal, which the
				// (decimal) casts in DataFromUi and CalcRelativeDistance rely on.
				colDistance.CellTemplate.ValueType = typeof(Decimal);
				colDistanceRelative.CellTemplate.ValueType = typeof(Decimal);
				gridView.CellPainting += DataGridViewTrainStopColumn.DataGridView_CellPainting;
				// Mono's grid raises CellMouseDown for no header and no ColumnHeaderMouseDoubleClick: a right
				// click on a header comes as ColumnHeaderMouseClick, a double click only as MouseDoubleClick,
				// which is passed on under Mono alone (.NET raises ColumnHeaderMouseDoubleClick itself).
				gridView.ColumnHeaderMouseClick += gridView_CellMouseDown;
				gridView.MouseDoubleClick += (sender, e) =>
				{
					var hit = gridView.HitTest(e.X, e.Y);
					if (hit.Type == DataGridViewHitTestType.ColumnHeader && Type.GetType("Mono.Runtime") != null)
						gridView_ColumnHeaderMouseDoubleClick(sender, new DataGridViewCellMouseEventArgs(hit.ColumnIndex, -1, e.X, e.Y, e));
				};

				// Restores the window state saved by OnClosing or the preferences dialog.
				this.WindowState = Settings.GetValueOrDefault<FormWindowState>("WindowState");
			}

			private void InitHelpFile()
			{
				var exePath = Path.GetDirectoryName(Application.ExecutablePath);
				// A trailing separator is added only when missing, so a directory path that
				// already ends in one does not get a double separator.
				if (!exePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
					exePath += Path.DirectorySeparatorChar;

				_helpFile = exePath + "Help" + Path.DirectorySeparatorChar + Resources.UserGuidePdf;
				if (!File.Exists(_helpFile))
					_helpFile = null;
			}

			/// <summary>
			/// OpenFile is public and sets dlgOpenFile.FileName, so a file opened before the form
			/// loads is kept; otherwise the form starts with an empty numbered schedule.
			/// </summary>
			protected override void OnLoad(EventArgs e)
			{
				base.OnLoad(e);

				if (string.IsNullOrEmpty(dlgOpenFile.FileName))
					CreateNewFpl();

				gridView.Focus();
			}

			/// <summary>
			/// Closing is cancelled when the user picks Cancel at the save prompt or the save does
			/// not complete; a failure to store preferences is reported but does not stop the
			/// close.
			/// </summary>
			protected override void OnClosing(CancelEventArgs e)
			{
				base.OnClosing(e);

				if (!MayOverrideData())
				{
					e.Cancel = true;
					return;
				}

				if (Settings.GetValueOrDefault<bool>("AutoSavePreferences"))
				{
					Settings.SetValue("WindowState", this.WindowState);
					try
					{
						Settings.SaveSettings();
					}
					catch (Exception exception)
					{
						ErrorDialog.Show(Resources.CouldNotSavePrefs, exception, Settings);
					}
				}
			}
		#endregion ctor / Init

		#region event-helper methods
			/// <summary>
			/// Nothing is cached: every read rebuilds a new Fpl from the grid, and every write
			/// replaces the whole grid content.
			/// </summary>
			private Fpl DataSource
			{
				get { return DataFromUi(); }
				set { DataToUi(value); }
			}

			/// <summary>
			/// The setter always rebuilds the caption as product name, current file name and an
			/// asterisk when changed, so assigning false also refreshes the caption after the file
			/// name changes.
			/// </summary>
			private bool IsDataChanged
			{
				get { return _isDataChanged; }
				set
				{
					_isDataChanged = value;
					Text = Application.ProductName + " - " + dlgOpenFile.FileName + (value ? "*" : "");
				}
			}

			/// <summary>
			/// Station IDs are the 0-based row order, and each train is built from its column
			/// header while the first row is read. Later rows add one Stop per train at the same
			/// train index; with two trains, columns 3 and 4 feed train 0 and columns 5 and 6 feed
			/// train 1. If there are no station rows, the trains list stays empty.
			/// </summary>
			private Fpl DataFromUi()
			{
				var stops = new Dictionary<int, StopStation>();
				var trains = new List<Train>();

				int stationIdx = 0;
				foreach (DataGridViewRow row in gridView.Rows)
				{
					// The placeholder row for new input is not a station.
					if (row.IsNewRow) continue;

					int colIdx = 0;
					int trainIdx = 0;

					// C# evaluates arguments left to right, so colIdx++ reads the name, distance
					// and relative distance cells in that order. Empty distances count as 0, as in
					// CalcRelativeDistance.
					stops.Add(stationIdx,
						new StopStation(stationIdx, row.Cells[colIdx++].Value as string,
									   (decimal)(row.Cells[colIdx++].Value ?? 0m), (decimal)(row.Cells[colIdx++].Value ?? 0m)));

					// Each pass consumes one arrival and departure column pair and moves on to the
					// next train.
					while (colIdx < gridView.Columns.Count)
					{
						if (stationIdx == 0)
						{
							var dataGridViewTrainColumn = gridView.Columns[colIdx] as DataGridViewTrainStopColumn;
							trains.Add(new Train(dataGridViewTrainColumn.TrainName, dataGridViewTrainColumn.TrainAdditionalText, dataGridViewTrainColumn.TrainColor));
						}

						// Arrival is read before departure; a cell that holds no DateTime becomes
						// null through the as cast.
						trains[trainIdx++].Stops.Add(stationIdx, new Stop(row.Cells[colIdx++].Value as DateTime?, row.Cells[colIdx++].Value as DateTime?));
					}

					stationIdx++;
				}

				return new Fpl(stops, trains, _title);
			}

			/// <summary>
			/// Clears all rows and every train column, then adds one numbered column pair per train
			/// and one row per station in key order. Relative distances are recomputed row by row,
			/// and the title is taken over last.
			/// </summary>
			private void DataToUi(Fpl value)
			{
				// Mono's grid keeps its first displayed column when the train columns go (Bahnhof and
				// km then stay out of view, or painting fails), so it scrolls back to the first cell first.
				gridView.CurrentCell = gridView[0, 0];
				gridView.Rows.Clear();
				var cols = gridView.Columns;
				// Removal runs from the last column down to index 3, so every remaining index
				// stays valid and the three fixed columns survive.
				for (int idx = gridView.ColumnCount - 1; idx > LAST_NON_TRAIN_COLUMN_INDEX; idx--)
					cols.RemoveAt(idx);


				int zugNr=0;
				foreach (Train train in value.Trains)
					gridView.AddTrainPair(++zugNr, train.Name, train.AdditionalText, train.Color);


				int rowIdx=0;
				foreach (StopStation st in from x in value.StopStations orderby x.Key select x.Value)
				{
					// Room for name, distance, the relative distance left empty for
					// CalcRelativeDistance, and two cells per train.
					var row = new object[value.Trains.Count * 2 + 3];
					row[0] = st.Name;
					row[1] = st.Distance;

					int colIdx=LAST_NON_TRAIN_COLUMN_INDEX;
					foreach (Train train in value.Trains)
					{
						// Each train's stop is looked up by the station's ID, so every train needs
						// an entry for every station.
						row[++colIdx] = train.Stops[st.ID].Arrival;
						row[++colIdx] = train.Stops[st.ID].Departure;
					}

					gridView.Rows.Add(row);
					// onlyCurrent is true because the following row has not been added yet.
					CalcRelativeDistance(rowIdx++, true);
				}

				_title = value.Title;
			}

			/// <summary>
			/// Returns true when nothing is pending, when the user declines to save, or when the
			/// save succeeds. It returns false on Cancel or when a Save As dialog is dismissed, so
			/// callers must abort on false.
			/// </summary>
			private bool MayOverrideData()
			{
				if (!IsDataChanged)
					return true;

				switch (MessageBox.Show(Resources.Q_SavePendingChanges, Application.ProductName,
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.Yes: return SaveFpl(false);
					case DialogResult.No: return true;
					default: return false;
				}
			}

			/// <summary>
			/// Only errors that carry an exception are shown; the message becomes the row's error
			/// text and the status text.
			/// </summary>
			private void gridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
			{
				if (e.Exception != null)
					SetError(e.RowIndex, e.Exception.Message);
			}

			/// <summary>
			/// Any finished edit clears the row error; a change in the distance column recalculates
			/// this row and the next one.
			/// </summary>
			private void gridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
			{
				SetError(e.RowIndex, null);

				if (e.ColumnIndex == 1)
					CalcRelativeDistance(e.RowIndex, false);
			}

			/// <summary>
			/// The relative distance is this row's distance minus the previous row's, and row 0
			/// always gets 0. Distances 0, 12.5 and 20 give 0, 12.5 and 7.5. Empty distances count
			/// as 0. Unless onlyCurrent is set, the next row is updated too, since its predecessor
			/// changed; the placeholder row is skipped.
			/// </summary>
			private void CalcRelativeDistance(int rowIndex, bool onlyCurrent)
			{
				if (rowIndex == 0)
					gridView[2, 0].Value = 0m;
				else
					gridView[2, rowIndex].Value = (decimal)(gridView[1, rowIndex].Value ?? 0m) - (decimal)(gridView[1, rowIndex - 1].Value ?? 0m);

				if (onlyCurrent || gridView.Rows[rowIndex + 1].IsNewRow) return ;
				gridView[2, rowIndex + 1].Value = (decimal)(gridView[1, rowIndex + 1].Value ?? 0m) - (decimal)(gridView[1, rowIndex].Value ?? 0m);
			}

			/// <summary>
			/// Passing null clears the row's error and resets the status to Ready.
			/// </summary>
			private void SetError(int rowIndex, string msg)
			{
				// <work-around>
				// Quote from http://msdn.microsoft.com/en-us/library/system.windows.forms.datagridview.rowerrortext.aspx 
				// [...]Setting the RowErrorText property from the DataGridView events
				// DataSourceChanged, DataBindingComplete, RowsAdded, RowsRemoved, SelectionChanged,
				// and RowValidating threatens the stability of the DataGridView. We recommend
				// that you use the BeginInvoke method to call code that sets the RowErrorText property.
				// </work-around>
				BeginInvoke(new Action(() =>
				{
					gridView.Rows[rowIndex].ErrorText = msg;
					SetStatus(msg ?? Resources.Ready);
				}));
			}

			/// <summary>
			/// DoEvents lets the label repaint at once, so a status such as the PDF message appears
			/// before the long call that follows.
			/// </summary>
			private void SetStatus(string msg)
			{
				lblStatus.Text = msg;
				Application.DoEvents();
			}
		#endregion event-helper methods

		#region event-methods
			#region menu
				private void mnuHelpAbout_Click(object sender, EventArgs e)
				{
					new AboutBox(Icon.ToBitmap(), Resources.License).ShowDialog();
				}

				#region menu: file
						private void mnuFileNew_Click(object sender, EventArgs e)
						{
							if (!MayOverrideData()) return;
							CreateNewFpl();
						}

						/// <summary>
						/// The open dialog gets the title plus .fpl, so the caption shows a name.
						/// The save dialog name is cleared, so the first save goes through Save As.
						/// IsDataChanged is set after DataSource, so loading the empty grid does
						/// not leave the schedule marked as changed.
						/// </summary>
						private void CreateNewFpl()
						{
							var fpl = new Fpl();
							fpl.Title = Resources.Schedule + " " + ++_nextNewNumber;
							dlgOpenFile.FileName = fpl.Title + ".fpl";
							dlgSaveFile.FileName = "";
							DataSource = fpl;
							IsDataChanged = false;

							webBrowser.unloadPdf();
						}

						private void mnuFileOpen_Click(object sender, EventArgs e)
						{
							if (!MayOverrideData()) return;

							if (dlgOpenFile.ShowDialog() == DialogResult.OK)
								OpenFile(dlgOpenFile.FileName);
						}

						/// <summary>
						/// The requested path is put into dlgOpenFile, because dlgOpenFile.OpenFile
						/// opens the dialog's FileName. Only SystemException is caught, and the
						/// grid is left untouched when deserializing throws. On success the save
						/// dialog takes the same name, so Save writes back to this file.
						/// </summary>
						public void OpenFile(string filename)
						{
							if (dlgOpenFile.FileName != filename)
								dlgOpenFile.FileName = filename;

							try
							{
								Fpl data;
								using (Stream fs = dlgOpenFile.OpenFile())
									data = new FplSerializer().Deserialize(fs);

								DataSource = data;
								dlgSaveFile.FileName = dlgOpenFile.FileName;
								IsDataChanged = false;
								webBrowser.unloadPdf();
								SetStatus(string.Format(Resources.FileRead_0, dlgOpenFile.FileName));
							}
							catch (SystemException ex)
							{
								MessageBox.Show(string.Format(Resources.CouldNotReadFile, ex.Message), BLResources.Error,
									MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
						}

						private void mnuFileSave_Click(object sender, EventArgs e)
						{
							SaveFpl(false);
						}

						private void mnuFileSaveAs_Click(object sender, EventArgs e)
						{
							SaveFpl(true);
						}

						/// <summary>
						/// Returns true only when the file was written. With no file name yet, it
						/// suggests the title with every character from
						/// Path.GetInvalidFileNameChars replaced by nothing, and it forces the
						/// dialog.
						/// </summary>
						private bool SaveFpl(bool saveAs)
						{
							bool newFile = false;
							if (string.IsNullOrEmpty(dlgSaveFile.FileName))
							{
								dlgSaveFile.FileName = _title.Replace(Path.GetInvalidFileNameChars(), "") + ".fpl";
								saveAs = newFile = true;
							}

							if (saveAs && dlgSaveFile.ShowDialog() != DialogResult.OK)
							{
								// For a file that was never saved, a cancelled dialog clears the
								// suggested name again, so the next Save asks again.
								if (newFile)
									dlgSaveFile.FileName = "";
								return false;
							}

							try
							{
								// The data is collected before the file is opened, which empties it.
								Fpl data = DataSource;
								using (Stream fs = dlgSaveFile.OpenFile())
									new FplSerializer().Serialize(fs, data);

								// The open dialog mirrors the saved path, so the caption and later
								// PDF names use it.
								dlgOpenFile.FileName = dlgSaveFile.FileName;
								IsDataChanged = false;
								SetStatus(string.Format(Resources.FileSaved_0, dlgSaveFile.FileName));
								return true;
							}
							catch (SystemException ex)
							{
								MessageBox.Show(string.Format(Resources.CouldNotSaveFile, ex.Message), BLResources.Error,
									MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								// After a write error the user is asked for another location, and
								// this repeats until a save succeeds or the dialog is cancelled;
								// that outcome is returned.
								return SaveFpl(true);
							}
						}

						private void mnuFileExit_Click(object sender, EventArgs e)
						{
							this.Close();
						}
				#endregion menu: file

				#region menu: graph

						/// <summary>
						/// The PDF goes to the temp folder, named after the current file plus a
						/// timestamp with milliseconds, so repeated runs do not collide. Exceptions
						/// from creation are not caught here; the finally block only restores the
						/// cursor.
						/// </summary>
						private void mnuGraphCreate_Click(object sender, EventArgs e)
						{
							Cursor = Cursors.WaitCursor;
							string tempFileName = null;

							try
							{
								SetStatus(Resources.CreatingPDF);
								webBrowser.unloadPdf();

								tempFileName = string.Format("{0}{1}_{2:yyyyMMddHHmmssfff}.pdf", Path.GetTempPath(), Path.GetFileNameWithoutExtension(dlgOpenFile.FileName), DateTime.Now);
								new FplPdfCreator(DataSource, new FplPdfCreatorSettings(Settings)).CreatePDF(tempFileName);
								// The file is recorded before it is displayed, so it is deleted on
								// close even if loading it into the viewer fails.
								_createdPdfFiles.Add(tempFileName);

								webBrowser.loadPdf(tempFileName);
								SetStatus(string.Format(Resources.PDFCreated, tempFileName));
							}
							finally
							{
								Cursor = Cursors.Default;
							}
						}

						private void mnuGraphEditTitle_Click(object sender, EventArgs e)
						{
							// The dialog edits _title directly through ref; only OK marks the
							// schedule as changed.
							if (InputBox.Show(Resources.EditTitle, Resources.EditTitlePrompt,
								ref _title) == DialogResult.OK)
								IsDataChanged = true;
						}

				#endregion menu: graph

				#region menu: extras

						private void mnuExtrasPreferences_Click(object sender, EventArgs e)
						{
							// Puts the current window state into Settings before the dialog opens,
							// so saving preferences from the dialog includes it.
							Settings.SetValue("WindowState", this.WindowState);
							new OptionsDialog
							{
								Settings = Settings,
								ExamplePdfViewer = webBrowser,
							}.ShowDialog();
						}

				#endregion menu: extras

				#region menu: graph

						private void mnuGraphAddTrain_Click(object sender, EventArgs e)
						{
							InsertNewTrain(-1);
						}

						/// <summary>
						/// Inserts before the current train. From a fixed column the new train goes
						/// before the first train at index 3. From either column of a train it goes
						/// before that train's arrival column. With no current cell it appends like
						/// Add.
						/// </summary>
						private void mnuGraphInsertTrain_Click(object sender, EventArgs e)
						{
							if (gridView.CurrentCell == null)
							{
								InsertNewTrain(-1);
								return;
							}

							int col = gridView.CurrentCell.ColumnIndex;
							if (col <= LAST_NON_TRAIN_COLUMN_INDEX)
								InsertNewTrain(LAST_NON_TRAIN_COLUMN_INDEX + 1);
							else
								InsertNewTrain(GetTrainColumnPairs(col).First().ArrivalColumn.Index);
						}

						/// <summary>
						/// A negative index appends. The new train number is the existing train
						/// count plus one: seven columns give (7 - 2 - 1) / 2 + 1 = 3. The default
						/// color is the KnownColor that many steps after Cyan. Cancelling the
						/// dialog changes nothing.
						/// </summary>
						private void InsertNewTrain(int columnIndex)
						{
							int trainNr = (gridView.Columns.Count - LAST_NON_TRAIN_COLUMN_INDEX - 1)/2 + 1;

							var trainData = new TrainDataForm {TrainName = string.Format(Resources.Train_0, trainNr), TrainColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Cyan + trainNr)};
							if (trainData.ShowDialog() != DialogResult.OK)
								return;

							DataGridViewTrainStopColumnPair newPair;
							if (columnIndex < 0)
								newPair = gridView.AddTrainPair(trainNr, trainData.TrainName, trainData.TrainAdditionalText, trainData.TrainColor);
							else
								newPair = gridView.InsertTrainPair(columnIndex, trainNr, trainData.TrainName, trainData.TrainAdditionalText, trainData.TrainColor);

							// Puts the cursor on row 0 of the new departure column; this needs a
							// row at index 0.
							SetCurrentCell(0, newPair.DepartureColumn.Index);

							IsDataChanged = true;
						}

						/// <summary>
						/// Only Yes removes anything. The toolbar and menu entries are disabled by
						/// gridView_SelectionChanged while no train column is selected.
						/// </summary>
						private void mnuGraphRemoveTrain_Click(object sender, EventArgs e)
						{
							var pairs = GetSelectedTrainColumnPairs().ToList();

							if (MessageBox.Show(pairs.Count == 1 ? Resources.Q_RemoveOneTrain : string.Format(Resources.Q_RemoveNTrains_0, pairs.Count),
								Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
								return;

							foreach (DataGridViewTrainStopColumnPair p in pairs)
								p.RemoveColumns();

							IsDataChanged = true;
						}

						private void mnuGraphRemoveStation_Click(object sender, EventArgs e)
						{
							// Selected cells are reduced to distinct row indexes, so several cells
							// in one row remove that station once.
							var rowIndexes = gridView.SelectedCells.Cast<DataGridViewCell>().Select(x => x.RowIndex).Distinct().ToList();
							if (MessageBox.Show(rowIndexes.Count == 1 ? Resources.Q_RemoveOneStation : string.Format(Resources.Q_RemoveNStations_0, rowIndexes.Count),
								Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
								return;

							// Rows are removed from the highest index down, so earlier removals do
							// not shift rows still waiting; selected rows 1 and 3 are removed as
							// 3, then 1.
							foreach (int i in rowIndexes.OrderByDescending(x => x))
							{
								if (!gridView.Rows[i].IsNewRow)
								{
									gridView.Rows.RemoveAt(i);
									// After removal, index i holds the row that followed, and its
									// difference now relates to its new predecessor.
									CalcRelativeDistance(i, true);
								}
							}

							IsDataChanged = true;
						}

						private void mnuGraphEditTrainData_Click(object sender, EventArgs e)
						{
							EditTrainData(GetSelectedTrainColumnPairs());
						}

						/// <summary>
						/// Does nothing for an empty selection. Two or more trains need a
						/// confirmation because they all get the same name, text and color. The
						/// dialog is prefilled from the first pair, and the headers are invalidated
						/// so the new values are painted.
						/// </summary>
						private void EditTrainData(IEnumerable<DataGridViewTrainStopColumnPair> pairs)
						{
							var p = pairs.ToList();
							if (p.Count == 0)
								return;

							if (p.Count > 1)
							{
								if (MessageBox.Show(string.Format(Resources.Q_ShallAllSelectedTrainsGetTheSameData_0, p.Count),
									Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
									return;
							}

							var first = p[0];
							var trainData = new TrainDataForm{TrainName = first.TrainName, TrainAdditionalText = first.TrainAdditionalText, TrainColor = first.TrainColor};
							if (trainData.ShowDialog() != DialogResult.OK)
								return;

							foreach (var pair in pairs)
							{
								pair.TrainName = trainData.TrainName;
								pair.TrainAdditionalText = trainData.TrainAdditionalText;
								pair.TrainColor = trainData.TrainColor;
								pair.InvalidateHeaders();
							}

							IsDataChanged = true;
						}


						/// <summary>
						/// Get all selected train columns with corresponding departure or arrival column.
						/// </summary>
						private IEnumerable<DataGridViewTrainStopColumnPair> GetSelectedTrainColumnPairs()
						{
							// Cells in the three fixed columns are left out, and Distinct drops
							// repeated pairs when several selected cells map to equal pairs.
							return (from DataGridViewCell x in gridView.SelectedCells
									where x.ColumnIndex > LAST_NON_TRAIN_COLUMN_INDEX
									select gridView.Columns[x.ColumnIndex]).OfType<DataGridViewTrainStopColumn>().Select(x => x.GetPair()).Distinct();
						}

						/// <summary>
						/// Get the train column at the given index with corresponding departure or arrival column.
						/// </summary>
						private IEnumerable<DataGridViewTrainStopColumnPair> GetTrainColumnPairs(int columnIndex)
						{
							// Returns an empty sequence for a fixed column, so EditTrainData then
							// does nothing.
							var col = gridView.Columns[columnIndex] as DataGridViewTrainStopColumn;
							if (col == null)
								return new DataGridViewTrainStopColumnPair[0];

							return new []{col.GetPair()};
						}

						private void mnuFile_DropDownOpening(object sender, EventArgs e)
						{
							// Printing is offered only while the viewer is visible.
							mnuFilePrint.Enabled = webBrowser.Visible;
						}

						private void mnuFilePrint_Click(object sender, EventArgs e)
						{
							webBrowser.ShowPrintDialog();
						}

				#endregion menu: graph
			#endregion menu

			#region grid

					private void gridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
					{
						// Starting any edit marks the data changed, even if the value ends up the
						// same.
						IsDataChanged = true;
					}

					/// <summary>
					/// A right click selects the clicked cell, unless it is already part of the
					/// selection, so context menu commands act on it. A header click has row index
					/// -1 and maps to row 0.
					/// </summary>
					private void gridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
					{
						if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0)
						{
							int rowIdx = e.RowIndex < 0 ? 0 : e.RowIndex;
							if (!gridView.Rows[rowIdx].Cells[e.ColumnIndex].Selected)
							{
								gridView.ClearSelection();
								gridView.Rows[rowIdx].Cells[e.ColumnIndex].Selected = true;
								// Mono raises no SelectionChanged for these two calls.
								gridView_SelectionChanged(sender, e);
							}
						}
					}

					private void gridView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
					{
						// Columns 1 and 2 also pass this test, but GetTrainColumnPairs returns
						// nothing for them.
						if(e.ColumnIndex>0)
							EditTrainData(GetTrainColumnPairs(e.ColumnIndex));
					}

					/// <summary>
					/// Inserts one empty station above the current row and moves the cursor to its
					/// name cell; nothing happens without a current cell.
					/// </summary>
					private void mnuGraphInsertStation_Click(object sender, EventArgs e)
					{
						if (gridView.CurrentCell == null) return;

						int idx = gridView.CurrentCell.RowIndex;
						gridView.Rows.Insert(idx, 1);
						SetCurrentCell(idx, 0);

						IsDataChanged = true;
					}

					private void SetCurrentCell(int rowIndex, int colIndex)
					{
						gridView.CurrentCell = gridView.Rows[rowIndex].Cells[colIndex];
					}

					/// <summary>
					/// Remove and edit commands for trains are enabled only while at least one
					/// selected cell lies in a train column.
					/// </summary>
					private void gridView_SelectionChanged(object sender, EventArgs e)
					{
						bool sel = GetSelectedTrainColumnPairs().Any();
						btnRemoveTrain.Enabled = sel;
						btnEditTrainData.Enabled = sel;
						mnuGraphEditTrainData.Enabled = sel;
						mnuGraphRemoveTrain.Enabled = sel;
						mnuContextEditTrainData.Enabled = sel;
						mnuContextRemoveTrain.Enabled = sel;
					}

			#endregion grid

			#region rest

					private void mnuHelpGuide_Click(object sender, EventArgs e)
					{
						// Checked again at click time, since the guide can disappear after
						// startup; a null path also fails this check.
						if (!File.Exists(_helpFile))
						{
							MessageBox.Show(string.Format(Resources.CouldNotReadFile, _helpFile), BLResources.Error,
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}

						webBrowser.loadPdf(_helpFile);
						SetStatus(string.Format(Resources.FileRead_0, Resources.UserGuide));
					}

					/// <summary>
					/// Deletes every PDF this session created; a file that cannot be deleted is
					/// left behind without a message.
					/// </summary>
					private void Main_FormClosed(object sender, FormClosedEventArgs e)
					{
						foreach (string file in _createdPdfFiles)
						{
							try
							{
								File.Delete(file);
							}
							catch (Exception)
							{
								// ignored
							}
						}
					}

					private void gridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
					{
						// correctly parse 4-char times too!
						if (e.DesiredType == typeof (DateTime?))
						{
							string s = e.Value as string;
							DateTime t;
							if (s != null && s.Length == 4
								&& DateTime.TryParseExact(e.Value as string, @"HHmm", CultureInfo.CurrentUICulture,
								                          DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AssumeLocal, out t))
							{
								e.Value = t;
								e.ParsingApplied = true;
							}
						}
					}
			#endregion rest
		#endregion event-methods

		#region designer

			/// <summary>
			/// Disposes the designer-created components container along with the form.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing && (components != null))
					components.Dispose();
				base.Dispose(disposing);
			}

			/// <summary>
			/// The toolbar buttons and context menu items share the menu click handlers. The
			/// relative distance column is read-only, and both distance columns use format N1,
			/// which shows one decimal place.
			/// </summary>
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
				System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
				this.gridView = new System.Windows.Forms.DataGridView();
				this.colStation = new System.Windows.Forms.DataGridViewTextBoxColumn();
				this.colDistance = new System.Windows.Forms.DataGridViewTextBoxColumn();
				this.colDistanceRelative = new System.Windows.Forms.DataGridViewTextBoxColumn();
				this.mnuContext = new System.Windows.Forms.ContextMenuStrip(this.components);
				this.mnuContextAddTrain = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuContextInsertTrain = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuContextRemoveTrain = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuContextEditTrainData = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuContextEditTitle = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuContextInsertStation = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuContextRemoveStation = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
				this.mnuContextCreateGraph = new System.Windows.Forms.ToolStripMenuItem();
				this.splitter1 = new System.Windows.Forms.Splitter();
				this.statusBar = new System.Windows.Forms.StatusStrip();
				this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
				this.menuBar = new System.Windows.Forms.MenuStrip();
				this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuFileN1 = new System.Windows.Forms.ToolStripSeparator();
				this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuFileN2 = new System.Windows.Forms.ToolStripSeparator();
				this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuGraph = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuGraphCreate = new System.Windows.Forms.ToolStripMenuItem();
				this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
				this.mnuGraphAddTrain = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuGraphInsertTrain = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuGraphRemoveTrain = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuGraphEditTrainData = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuGraphEditTitle = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuGraphInsertStation = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuGraphRemoveStation = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuExtras = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuExtrasPreferences = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuExtrasN1 = new System.Windows.Forms.ToolStripSeparator();
				this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuHelpGuide = new System.Windows.Forms.ToolStripMenuItem();
				this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
				this.toolBar = new System.Windows.Forms.ToolStrip();
				this.btnNew = new System.Windows.Forms.ToolStripButton();
				this.btnOpen = new System.Windows.Forms.ToolStripButton();
				this.btnSave = new System.Windows.Forms.ToolStripButton();
				this.btnCreatePDF = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
				this.btnAddTrain = new System.Windows.Forms.ToolStripButton();
				this.btnRemoveTrain = new System.Windows.Forms.ToolStripButton();
				this.btnEditTrainData = new System.Windows.Forms.ToolStripButton();
				this.toolStripSeparatorHelp = new System.Windows.Forms.ToolStripSeparator();
				this.btnHelp = new System.Windows.Forms.ToolStripButton();
				this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
				this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
				this.pnlPdfAcroViewer = new System.Windows.Forms.Panel();
				this.webBrowser = new System.Windows.Forms.WebBrowser();
				((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
				this.mnuContext.SuspendLayout();
				this.statusBar.SuspendLayout();
				this.menuBar.SuspendLayout();
				this.toolBar.SuspendLayout();
				this.pnlPdfAcroViewer.SuspendLayout();
				this.SuspendLayout();
				// 
				// gridView
				// 
				this.gridView.AllowUserToDeleteRows = false;
				dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
				dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
				dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
				dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
				dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
				dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
				this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
				this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
					this.colStation,
					this.colDistance,
					this.colDistanceRelative});
				this.gridView.ContextMenuStrip = this.mnuContext;
				dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
				dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
				dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
				dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
				dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
				dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
				this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
				resources.ApplyResources(this.gridView, "gridView");
				this.gridView.Name = "gridView";
				dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
				dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
				dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
				dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
				dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
				dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
				this.gridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
				this.gridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridView_CellBeginEdit);
				this.gridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellEndEdit);
				this.gridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridView_CellMouseDown);
				this.gridView.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.gridView_CellParsing);
				this.gridView.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridView_ColumnHeaderMouseDoubleClick);
				this.gridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridView_DataError);
				this.gridView.SelectionChanged += new System.EventHandler(this.gridView_SelectionChanged);
				// 
				// colStation
				// 
				this.colStation.Frozen = true;
				resources.ApplyResources(this.colStation, "colStation");
				this.colStation.Name = "colStation";
				this.colStation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
				// 
				// colDistance
				// 
				dataGridViewCellStyle4.Format = "N1";
				dataGridViewCellStyle4.NullValue = null;
				this.colDistance.DefaultCellStyle = dataGridViewCellStyle4;
				resources.ApplyResources(this.colDistance, "colDistance");
				this.colDistance.Name = "colDistance";
				this.colDistance.Resizable = System.Windows.Forms.DataGridViewTriState.True;
				this.colDistance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
				// 
				// colDistanceRelative
				// 
				dataGridViewCellStyle5.Format = "N1";
				dataGridViewCellStyle5.NullValue = null;
				this.colDistanceRelative.DefaultCellStyle = dataGridViewCellStyle5;
				resources.ApplyResources(this.colDistanceRelative, "colDistanceRelative");
				this.colDistanceRelative.Name = "colDistanceRelative";
				this.colDistanceRelative.ReadOnly = true;
				this.colDistanceRelative.Resizable = System.Windows.Forms.DataGridViewTriState.True;
				this.colDistanceRelative.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
				// 
				// mnuContext
				// 
				this.mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.mnuContextAddTrain,
					this.mnuContextInsertTrain,
					this.mnuContextRemoveTrain,
					this.mnuContextEditTrainData,
					this.mnuContextEditTitle,
					this.mnuContextInsertStation,
					this.mnuContextRemoveStation,
					this.toolStripMenuItem2,
					this.mnuContextCreateGraph});
				this.mnuContext.Name = "mnuContext";
				resources.ApplyResources(this.mnuContext, "mnuContext");
				// 
				// mnuContextAddTrain
				// 
				this.mnuContextAddTrain.Image = Resources.Add;
				this.mnuContextAddTrain.Name = "mnuContextAddTrain";
				resources.ApplyResources(this.mnuContextAddTrain, "mnuContextAddTrain");
				this.mnuContextAddTrain.Click += new System.EventHandler(this.mnuGraphAddTrain_Click);
				// 
				// mnuContextInsertTrain
				// 
				this.mnuContextInsertTrain.Name = "mnuContextInsertTrain";
				resources.ApplyResources(this.mnuContextInsertTrain, "mnuContextInsertTrain");
				this.mnuContextInsertTrain.Click += new System.EventHandler(this.mnuGraphInsertTrain_Click);
				// 
				// mnuContextRemoveTrain
				// 
				this.mnuContextRemoveTrain.Image = Resources.Delete;
				this.mnuContextRemoveTrain.Name = "mnuContextRemoveTrain";
				resources.ApplyResources(this.mnuContextRemoveTrain, "mnuContextRemoveTrain");
				this.mnuContextRemoveTrain.Click += new System.EventHandler(this.mnuGraphRemoveTrain_Click);
				// 
				// mnuContextEditTrainData
				// 
				this.mnuContextEditTrainData.Image = Resources.Edit;
				this.mnuContextEditTrainData.Name = "mnuContextEditTrainData";
				resources.ApplyResources(this.mnuContextEditTrainData, "mnuContextEditTrainData");
				this.mnuContextEditTrainData.Click += new System.EventHandler(this.mnuGraphEditTrainData_Click);
				// 
				// mnuContextEditTitle
				// 
				this.mnuContextEditTitle.Name = "mnuContextEditTitle";
				resources.ApplyResources(this.mnuContextEditTitle, "mnuContextEditTitle");
				this.mnuContextEditTitle.Click += new System.EventHandler(this.mnuGraphEditTitle_Click);
				// 
				// mnuContextInsertStation
				// 
				this.mnuContextInsertStation.Name = "mnuContextInsertStation";
				resources.ApplyResources(this.mnuContextInsertStation, "mnuContextInsertStation");
				this.mnuContextInsertStation.Click += new System.EventHandler(this.mnuGraphInsertStation_Click);
				// 
				// mnuContextRemoveStation
				// 
				this.mnuContextRemoveStation.Name = "mnuContextRemoveStation";
				resources.ApplyResources(this.mnuContextRemoveStation, "mnuContextRemoveStation");
				this.mnuContextRemoveStation.Click += new System.EventHandler(this.mnuGraphRemoveStation_Click);
				// 
				// toolStripMenuItem2
				// 
				this.toolStripMenuItem2.Name = "toolStripMenuItem2";
				resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
				// 
				// mnuContextCreateGraph
				// 
				this.mnuContextCreateGraph.Image = Resources.Graph;
				this.mnuContextCreateGraph.Name = "mnuContextCreateGraph";
				resources.ApplyResources(this.mnuContextCreateGraph, "mnuContextCreateGraph");
				this.mnuContextCreateGraph.Click += new System.EventHandler(this.mnuGraphCreate_Click);
				// 
				// splitter1
				// 
				resources.ApplyResources(this.splitter1, "splitter1");
				this.splitter1.Name = "splitter1";
				this.splitter1.TabStop = false;
				// 
				// statusBar
				// 
				this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.lblStatus});
				resources.ApplyResources(this.statusBar, "statusBar");
				this.statusBar.Name = "statusBar";
				this.statusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
				// 
				// lblStatus
				// 
				this.lblStatus.Name = "lblStatus";
				resources.ApplyResources(this.lblStatus, "lblStatus");
				// 
				// menuBar
				// 
				this.menuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.mnuFile,
					this.mnuGraph,
					this.mnuExtras,
					this.mnuHelp});
				resources.ApplyResources(this.menuBar, "menuBar");
				this.menuBar.Name = "menuBar";
				this.menuBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
				// 
				// mnuFile
				// 
				this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.mnuFileNew,
					this.mnuFileOpen,
					this.mnuFileSave,
					this.mnuFileSaveAs,
					this.mnuFileN1,
					this.mnuFilePrint,
					this.mnuFileN2,
					this.mnuFileExit});
				this.mnuFile.Name = "mnuFile";
				resources.ApplyResources(this.mnuFile, "mnuFile");
				// 
				// mnuFileNew
				// 
				this.mnuFileNew.Image = Resources.New;
				this.mnuFileNew.Name = "mnuFileNew";
				resources.ApplyResources(this.mnuFileNew, "mnuFileNew");
				this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
				// 
				// mnuFileOpen
				// 
				this.mnuFileOpen.Image = Resources.Open;
				this.mnuFileOpen.Name = "mnuFileOpen";
				resources.ApplyResources(this.mnuFileOpen, "mnuFileOpen");
				this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
				// 
				// mnuFileSave
				// 
				this.mnuFileSave.Image = Resources.Save;
				this.mnuFileSave.Name = "mnuFileSave";
				resources.ApplyResources(this.mnuFileSave, "mnuFileSave");
				this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
				// 
				// mnuFileSaveAs
				// 
				this.mnuFileSaveAs.Name = "mnuFileSaveAs";
				resources.ApplyResources(this.mnuFileSaveAs, "mnuFileSaveAs");
				this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
				// 
				// mnuFileN1
				// 
				this.mnuFileN1.Name = "mnuFileN1";
				resources.ApplyResources(this.mnuFileN1, "mnuFileN1");
				// 
				// mnuFilePrint
				// 
				this.mnuFilePrint.Name = "mnuFilePrint";
				resources.ApplyResources(this.mnuFilePrint, "mnuFilePrint");
				this.mnuFile.DropDownOpening += new System.EventHandler(this.mnuFile_DropDownOpening);
				this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
				// 
				// mnuFileN2
				// 
				this.mnuFileN2.Name = "mnuFileN2";
				resources.ApplyResources(this.mnuFileN2, "mnuFileN2");
				// 
				// mnuFileExit
				// 
				this.mnuFileExit.Name = "mnuFileExit";
				resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
				this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
				// 
				// mnuGraph
				// 
				this.mnuGraph.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.mnuGraphCreate,
					this.toolStripMenuItem1,
					this.mnuGraphAddTrain,
					this.mnuGraphInsertTrain,
					this.mnuGraphRemoveTrain,
					this.mnuGraphEditTrainData,
					this.mnuGraphEditTitle,
					this.mnuGraphInsertStation,
					this.mnuGraphRemoveStation});
				this.mnuGraph.Name = "mnuGraph";
				resources.ApplyResources(this.mnuGraph, "mnuGraph");
				// 
				// mnuGraphCreate
				// 
				this.mnuGraphCreate.Image = Resources.Graph;
				this.mnuGraphCreate.Name = "mnuGraphCreate";
				resources.ApplyResources(this.mnuGraphCreate, "mnuGraphCreate");
				this.mnuGraphCreate.Click += new System.EventHandler(this.mnuGraphCreate_Click);
				// 
				// toolStripMenuItem1
				// 
				this.toolStripMenuItem1.Name = "toolStripMenuItem1";
				resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
				// 
				// mnuGraphAddTrain
				// 
				this.mnuGraphAddTrain.Image = Resources.Add;
				this.mnuGraphAddTrain.Name = "mnuGraphAddTrain";
				resources.ApplyResources(this.mnuGraphAddTrain, "mnuGraphAddTrain");
				this.mnuGraphAddTrain.Click += new System.EventHandler(this.mnuGraphAddTrain_Click);
				// 
				// mnuGraphInsertTrain
				// 
				this.mnuGraphInsertTrain.Name = "mnuGraphInsertTrain";
				resources.ApplyResources(this.mnuGraphInsertTrain, "mnuGraphInsertTrain");
				this.mnuGraphInsertTrain.Click += new System.EventHandler(this.mnuGraphInsertTrain_Click);
				// 
				// mnuGraphRemoveTrain
				// 
				this.mnuGraphRemoveTrain.Image = Resources.Delete;
				this.mnuGraphRemoveTrain.Name = "mnuGraphRemoveTrain";
				resources.ApplyResources(this.mnuGraphRemoveTrain, "mnuGraphRemoveTrain");
				this.mnuGraphRemoveTrain.Click += new System.EventHandler(this.mnuGraphRemoveTrain_Click);
				// 
				// mnuGraphEditTrainData
				// 
				this.mnuGraphEditTrainData.Image = Resources.Edit;
				this.mnuGraphEditTrainData.Name = "mnuGraphEditTrainData";
				resources.ApplyResources(this.mnuGraphEditTrainData, "mnuGraphEditTrainData");
				this.mnuGraphEditTrainData.Click += new System.EventHandler(this.mnuGraphEditTrainData_Click);
				// 
				// mnuGraphEditTitle
				// 
				this.mnuGraphEditTitle.Name = "mnuGraphEditTitle";
				resources.ApplyResources(this.mnuGraphEditTitle, "mnuGraphEditTitle");
				this.mnuGraphEditTitle.Click += new System.EventHandler(this.mnuGraphEditTitle_Click);
				// 
				// mnuGraphInsertStation
				// 
				this.mnuGraphInsertStation.Name = "mnuGraphInsertStation";
				resources.ApplyResources(this.mnuGraphInsertStation, "mnuGraphInsertStation");
				this.mnuGraphInsertStation.Click += new System.EventHandler(this.mnuGraphInsertStation_Click);
				// 
				// mnuGraphRemoveStation
				// 
				this.mnuGraphRemoveStation.Name = "mnuGraphRemoveStation";
				resources.ApplyResources(this.mnuGraphRemoveStation, "mnuGraphRemoveStation");
				this.mnuGraphRemoveStation.Click += new System.EventHandler(this.mnuGraphRemoveStation_Click);
				// 
				// mnuExtras
				// 
				this.mnuExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.mnuExtrasPreferences,
					this.mnuExtrasN1});
				this.mnuExtras.Name = "mnuExtras";
				resources.ApplyResources(this.mnuExtras, "mnuExtras");
				// 
				// mnuExtrasPreferences
				// 
				this.mnuExtrasPreferences.Image = Resources.Prefs;
				this.mnuExtrasPreferences.Name = "mnuExtrasPreferences";
				resources.ApplyResources(this.mnuExtrasPreferences, "mnuExtrasPreferences");
				this.mnuExtrasPreferences.Click += new System.EventHandler(this.mnuExtrasPreferences_Click);
				// 
				// mnuExtrasN1
				// 
				this.mnuExtrasN1.Name = "mnuExtrasN1";
				resources.ApplyResources(this.mnuExtrasN1, "mnuExtrasN1");
				// 
				// mnuHelp
				// 
				this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.mnuHelpGuide,
					this.mnuHelpAbout});
				this.mnuHelp.Name = "mnuHelp";
				resources.ApplyResources(this.mnuHelp, "mnuHelp");
				// 
				// mnuHelpGuide
				// 
				this.mnuHelpGuide.Image = Resources.Help;
				this.mnuHelpGuide.Name = "mnuHelpGuide";
				resources.ApplyResources(this.mnuHelpGuide, "mnuHelpGuide");
				this.mnuHelpGuide.Click += new System.EventHandler(this.mnuHelpGuide_Click);
				// 
				// mnuHelpAbout
				// 
				this.mnuHelpAbout.Name = "mnuHelpAbout";
				resources.ApplyResources(this.mnuHelpAbout, "mnuHelpAbout");
				this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
				// 
				// toolBar
				// 
				this.toolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
				this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
					this.btnNew,
					this.btnOpen,
					this.btnSave,
					this.btnCreatePDF,
					this.toolStripSeparator1,
					this.btnAddTrain,
					this.btnRemoveTrain,
					this.btnEditTrainData,
					this.toolStripSeparatorHelp,
					this.btnHelp});
				resources.ApplyResources(this.toolBar, "toolBar");
				this.toolBar.Name = "toolBar";
				this.toolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
				// 
				// btnNew
				// 
				this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.btnNew.Image = Resources.New;
				resources.ApplyResources(this.btnNew, "btnNew");
				this.btnNew.Name = "btnNew";
				this.btnNew.Click += new System.EventHandler(this.mnuFileNew_Click);
				// 
				// btnOpen
				// 
				this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.btnOpen.Image = Resources.Open;
				resources.ApplyResources(this.btnOpen, "btnOpen");
				this.btnOpen.Name = "btnOpen";
				this.btnOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
				// 
				// btnSave
				// 
				this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.btnSave.Image = Resources.Save;
				resources.ApplyResources(this.btnSave, "btnSave");
				this.btnSave.Name = "btnSave";
				this.btnSave.Click += new System.EventHandler(this.mnuFileSave_Click);
				// 
				// btnCreatePDF
				// 
				this.btnCreatePDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.btnCreatePDF.Image = Resources.Graph;
				resources.ApplyResources(this.btnCreatePDF, "btnCreatePDF");
				this.btnCreatePDF.Name = "btnCreatePDF";
				this.btnCreatePDF.Click += new System.EventHandler(this.mnuGraphCreate_Click);
				// 
				// toolStripSeparator1
				// 
				this.toolStripSeparator1.Name = "toolStripSeparator1";
				resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
				// 
				// btnAddTrain
				// 
				this.btnAddTrain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.btnAddTrain.Image = Resources.Add;
				resources.ApplyResources(this.btnAddTrain, "btnAddTrain");
				this.btnAddTrain.Name = "btnAddTrain";
				this.btnAddTrain.Click += new System.EventHandler(this.mnuGraphAddTrain_Click);
				// 
				// btnRemoveTrain
				// 
				this.btnRemoveTrain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.btnRemoveTrain.Image = Resources.Delete;
				resources.ApplyResources(this.btnRemoveTrain, "btnRemoveTrain");
				this.btnRemoveTrain.Name = "btnRemoveTrain";
				this.btnRemoveTrain.Click += new System.EventHandler(this.mnuGraphRemoveTrain_Click);
				// 
				// btnEditTrainData
				// 
				this.btnEditTrainData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.btnEditTrainData.Image = Resources.Edit;
				resources.ApplyResources(this.btnEditTrainData, "btnEditTrainData");
				this.btnEditTrainData.Name = "btnEditTrainData";
				this.btnEditTrainData.Click += new System.EventHandler(this.mnuGraphEditTrainData_Click);
				// 
				// toolStripSeparatorHelp
				// 
				this.toolStripSeparatorHelp.Name = "toolStripSeparatorHelp";
				resources.ApplyResources(this.toolStripSeparatorHelp, "toolStripSeparatorHelp");
				// 
				// btnHelp
				// 
				this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
				this.btnHelp.Image = Resources.Help;
				resources.ApplyResources(this.btnHelp, "btnHelp");
				this.btnHelp.Name = "btnHelp";
				this.btnHelp.Click += new System.EventHandler(this.mnuHelpGuide_Click);
				// 
				// dlgOpenFile
				// 
				this.dlgOpenFile.DefaultExt = "fpl";
				resources.ApplyResources(this.dlgOpenFile, "dlgOpenFile");
				// 
				// dlgSaveFile
				// 
				resources.ApplyResources(this.dlgSaveFile, "dlgSaveFile");
				// 
				// pnlPdfAcroViewer
				// 
				this.pnlPdfAcroViewer.BackColor = System.Drawing.SystemColors.AppWorkspace;
				this.pnlPdfAcroViewer.Controls.Add(this.webBrowser);
				resources.ApplyResources(this.pnlPdfAcroViewer, "pnlPdfAcroViewer");
				this.pnlPdfAcroViewer.Name = "pnlPdfAcroViewer";
				// 
				// webBrowser
				// 
				this.webBrowser.AllowWebBrowserDrop = false;
				resources.ApplyResources(this.webBrowser, "webBrowser");
				this.webBrowser.IsWebBrowserContextMenuEnabled = false;
				this.webBrowser.Name = "webBrowser";
				// 
				// Main
				// 
				resources.ApplyResources(this, "$this");
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.pnlPdfAcroViewer);
				this.Controls.Add(this.splitter1);
				this.Controls.Add(this.gridView);
				this.Controls.Add(this.statusBar);
				this.Controls.Add(this.toolBar);
				this.Controls.Add(this.menuBar);
				this.MainMenuStrip = this.menuBar;
				this.Name = "Main";
				this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Main_FormClosed);
				((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
				this.mnuContext.ResumeLayout(false);
				this.statusBar.ResumeLayout(false);
				this.statusBar.PerformLayout();
				this.menuBar.ResumeLayout(false);
				this.menuBar.PerformLayout();
				this.toolBar.ResumeLayout(false);
				this.toolBar.PerformLayout();
				this.pnlPdfAcroViewer.ResumeLayout(false);
				this.ResumeLayout(false);
				this.PerformLayout();
			}

		#endregion designer
	}
}
