using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Bildfpl.UserControls
{
	/// <summary>
	/// A grid column holding one train's arrival or departure times (DateTime?, shown as HH:mm).
	/// The arrival and the departure column of a train share one DataGridViewTrainStopColumnPair.
	/// </summary>
	public class DataGridViewTrainStopColumn : DataGridViewTextBoxColumn
	{
		private DataGridViewTrainStopColumnPair _pair;

		public DataGridViewTrainStopColumn()
		{
			CellTemplate = new TrainStopCell();
			CellTemplate.ValueType = ValueType = typeof(DateTime?);
			DefaultCellStyle.Format = "HH:mm";
			SortMode = DataGridViewColumnSortMode.NotSortable;
		}

		internal DataGridViewTrainStopColumn(DataGridViewTrainStopColumnPair pair)
			: this()
		{
			_pair = pair;
		}

		public string TrainName { get; set; }
		public string TrainAdditionalText { get; set; }
		public Color TrainColor { get; set; }

		public DataGridViewTrainStopColumnPair GetPair()
		{
			return _pair;
		}

		/// <summary>
		/// Paints the header cells of train columns in the train's colour.
		/// </summary>
		public static void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			var column = e.ColumnIndex < 0 ? null : ((DataGridView)sender).Columns[e.ColumnIndex] as DataGridViewTrainStopColumn;
			if (e.RowIndex != -1 || column == null)
				return;

			using (var brush = new SolidBrush(column.TrainColor))
				e.Graphics.FillRectangle(brush, e.CellBounds);
			e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.Background);
			e.Handled = true;
		}
	
		/// <summary>
		/// Mono's grid parses an edited value without raising CellParsing first, so the cell
		/// raises it: the grid's handlers (Main reads "0730" as 07:30) parse before the default.
		/// </summary>
		private class TrainStopCell : DataGridViewTextBoxCell
		{
			public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
			{
				var e = new DataGridViewCellParsingEventArgs(RowIndex, ColumnIndex, formattedValue, ValueType, cellStyle);
				typeof(DataGridView).GetMethod("OnCellParsing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(DataGridView, new object[] { e });
				return e.ParsingApplied ? e.Value : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
			}
		}
	}
}
