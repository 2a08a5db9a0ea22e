using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BildfplBL.Entities
{
	public class Train
	{
		public Train(string name, string additionalText, Color color)
		{
			Name = name;
			AdditionalText = additionalText;
			Color = color;
			Stops = new Dictionary<int, Stop>();
		}

		public string Name { get; private set; }
		public string AdditionalText { get; private set; }
		public Color Color { get; private set; }
		/// <summary>
		/// The stops keyed by station ID.
		/// </summary>
		public Dictionary<int, Stop> Stops { get; private set; }

		/// <summary>
		/// Backward when the train runs from the last station towards the first, i.e. its time at
		/// the first station that has one is later in the day than at the last station that has one.
		/// </summary>
		public TrainDirection GetDirection()
		{
			var times = (from x in Stops
						 orderby x.Key
						 let time = x.Value.Arrival ?? x.Value.Departure
						 where time != null
						 select time.Value.TimeOfDay).ToList();
			return times.Count > 1 && times.First() > times.Last() ? TrainDirection.Backward : TrainDirection.Forward;
		}
	}
}
