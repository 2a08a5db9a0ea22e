using System.Drawing;
using Bildfpl.Properties;

namespace Bildfpl.UserControls
{
	/// <summary>
	/// The arrival and the departure column of one train; train data is kept on both.
	/// </summary>
	public class DataGridViewTrainStopColumnPair
	{
		public DataGridViewTrainStopColumnPair(string name, string additionalText, Color color)
		{
			ArrivalColumn = new DataGridViewTrainStopColumn(this);
			DepartureColumn = new DataGridViewTrainStopColumn(this);
			TrainName = name;
			TrainAdditionalText = additionalText;
			TrainColor = color;
			InvalidateHeaders();
		}

		public DataGridViewTrainStopColumn ArrivalColumn { get; private set; }
		public DataGridViewTrainStopColumn DepartureColumn { get; private set; }

		public string TrainName
		{
			get { return ArrivalColumn.TrainName; }
			set { ArrivalColumn.TrainName = DepartureColumn.TrainName = value; }
		}

		public string TrainAdditionalText
		{
			get { return ArrivalColumn.TrainAdditionalText; }
			set { ArrivalColumn.TrainAdditionalText = DepartureColumn.TrainAdditionalText = value; }
		}

		public Color TrainColor
		{
			get { return ArrivalColumn.TrainColor; }
			set { ArrivalColumn.TrainColor = DepartureColumn.TrainColor = value; }
		}

		/// <summary>
		/// Header texts from the train data, and the headers repainted in the train's colour.
		/// </summary>
		public void InvalidateHeaders()
		{
			ArrivalColumn.HeaderText = TrainName + " " + Resources.ArrivalHeaderText_0.Trim();
			DepartureColumn.HeaderText = TrainName + " " + Resources.DepartureHeaderText_0.Trim();
			if (ArrivalColumn.DataGridView != null)
			{
				ArrivalColumn.DataGridView.InvalidateColumn(ArrivalColumn.Index);
				DepartureColumn.DataGridView.InvalidateColumn(DepartureColumn.Index);
			}
		}

		/// <summary>
		/// Both columns leave their grid.
		/// </summary>
		public void RemoveColumns()
		{
			ArrivalColumn.DataGridView.Columns.Remove(ArrivalColumn);
			DepartureColumn.DataGridView.Columns.Remove(DepartureColumn);
		}
	}
}
