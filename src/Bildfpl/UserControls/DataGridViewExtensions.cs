using System.Drawing;
using System.Windows.Forms;

namespace Bildfpl.UserControls
{
	public static class DataGridViewExtensions
	{
		/// <summary>
		/// Appends an arrival and a departure column for a train.
		/// </summary>
		public static DataGridViewTrainStopColumnPair AddTrainPair(this DataGridView grid, int trainNr, string name, string additionalText, Color color)
		{
			return grid.InsertTrainPair(grid.Columns.Count, trainNr, name, additionalText, color);
		}

		/// <summary>
		/// Inserts an arrival column at columnIndex and the departure column right after it.
		/// </summary>
		public static DataGridViewTrainStopColumnPair InsertTrainPair(this DataGridView grid, int columnIndex, int trainNr, string name, string additionalText, Color color)
		{
			var pair = new DataGridViewTrainStopColumnPair(name, additionalText, color);
			pair.ArrivalColumn.Name = "colTrain" + trainNr + "Arrival";
			pair.DepartureColumn.Name = "colTrain" + trainNr + "Departure";
			// Mono's grid gives the new row no cells of columns inserted while the current cell
			// is on it (painting then throws), so the current cell is let go first. An entry that
			// cannot be committed is dropped, as Mono keeps such a cell current.
			if (!grid.EndEdit()) grid.CancelEdit();
			grid.CurrentCell = null;
			grid.Columns.Insert(columnIndex, pair.ArrivalColumn);
			grid.Columns.Insert(columnIndex + 1, pair.DepartureColumn);
			return pair;
		}
	}
}
