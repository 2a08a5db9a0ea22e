/*
 * An immutable station record: its ID, name, distance along the line and distance from the
 * previous station.
 */
namespace BildfplBL.Entities
{
	public class StopStation
	{
		/// <summary>
		/// The three-argument form leaves DistanceRelative at 0.
		/// </summary>
		public StopStation(int id, string name, decimal distance)
			: this(id, name, distance, 0)
		{
		}

		public StopStation(int id, string name, decimal distance, decimal distanceRelative)
		{
			ID = id;
			Name = name;
			Distance = distance;
			DistanceRelative = distanceRelative;
		}

		public int ID { get; private set; }
		public string Name { get; private set; }
		public decimal Distance { get; private set; }
		/// <summary>
		/// Distance to the previous station.
		/// </summary>
		public decimal DistanceRelative { get; private set; }
	}
}
