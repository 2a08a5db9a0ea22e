using System;

namespace BildfplBL.Entities
{
	/// <summary>
	/// A train's times at one station; null where it has none.
	/// </summary>
	public class Stop
	{
		public Stop(DateTime? arrival, DateTime? departure)
		{
			Arrival = arrival;
			Departure = departure;
		}

		public DateTime? Arrival { get; set; }
		public DateTime? Departure { get; set; }
	}
}
