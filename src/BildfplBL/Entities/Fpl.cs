using System.Collections.Generic;

namespace BildfplBL.Entities
{
	/// <summary>
	/// A timetable: its stations keyed by ID (their position), its trains and its title.
	/// </summary>
	public class Fpl
	{
		public Fpl()
			: this(new Dictionary<int, StopStation>(), new List<Train>(), null)
		{
		}

		public Fpl(Dictionary<int, StopStation> stopStations, List<Train> trains, string title)
		{
			StopStations = stopStations;
			Trains = trains;
			Title = title;
		}

		public string Title { get; set; }
		public List<Train> Trains { get; private set; }
		public Dictionary<int, StopStation> StopStations { get; private set; }
	}
}
