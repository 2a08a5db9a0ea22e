using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BildfplBL.Entities;

namespace BildfplBL.Serializers
{
	/// <summary>
	/// Reads and writes .fpl files. Deserialize and Serialize must keep the same field order,
	/// because no field carries a tag.
	/// </summary>
	public class FplSerializer
	{
		/// <summary>
		/// Load a fpl-file from the specified stream and return a filled Fpl instance.
		/// </summary>
		/// <param name="stream">Stream with .fpl-content.</param>
		/// <returns>Filled Fpl instance.</returns>
		public Fpl Deserialize(Stream stream)
		{
			/*===== FORMAT =====
			 * NumberOfTrains			Byte
			 * per train:
			 *   Name|AdditionalText	String
			 *   Color					Color
			 * 
			 * NumberOfStops + 2		Int
			 * per stop station:
			 *   Name					String
			 *   Distance				Decimal
			 * 
			 * per train:
			 *   Arrivals				OADate[StopStations.count]
			 *   Departures				OADate[StopStations.count]
			 * 
			 * Title		String
			 */
			IFplStreamAccessor sa = FplStreamAccessorFactory.CreateStreamAccessor(stream);

			// ------------- READ TRAINS DATA ------------
			int numberOfTrains = sa.ReadByte();
			// The train count is a single byte, so a file holds 0 to 255 trains.
			List<Train> newTrains = new List<Train>(numberOfTrains);
			for (int i = 0; i < numberOfTrains; i++)
			{
				// The text is split only at the first '|', so the additional text may contain '|'.
				// Without a '|', the additional text is empty.
				string[] trainNameParts = sa.ReadString().Split(new char[] { '|' }, 2);
				Color trainColor = sa.ReadColor();
				newTrains.Add(new Train(trainNameParts[0], trainNameParts.Length > 1 ? trainNameParts[1] : "", trainColor));
			}

			// ------------- READ STOPSTATIONS DATA -----------
			int numberOfStopStations = sa.ReadInt32() - 2;
			// The count is stored two higher than the real number. A stored 5 means 3 stations,
			// and anything below 2 is rejected.
			if (numberOfStopStations < 0)
			{
				throw new InvalidDataException("Invalid number of stop stations.");
			}
			Dictionary<int, StopStation> newStops = new Dictionary<int, StopStation>();
			for (int i = 0; i < numberOfStopStations; i++)
			{
				string name = sa.ReadString();
				decimal distance = sa.ReadDecimal();
				// Keys are assigned by position, 0 to n-1, whatever keys the stations had when
				// written.
				newStops[i] = new StopStation(i, name, distance);
			}

			// ------------- READ STOP INFORMATIONS FOR EVERY TRAIN-----------
			for (int trainNumber = 0; trainNumber < numberOfTrains; trainNumber++)
			{
				// All arrivals come before all departures. The arrival loop creates the Stop
				// objects that the departure loop then fills, so it must run first.
				for (int stopNumber = 0; stopNumber < numberOfStopStations; stopNumber++)
				{
					newTrains[trainNumber].Stops[stopNumber] = new Stop(sa.ReadOADate(), null);
				}

				for (int stopNumber = 0; stopNumber < numberOfStopStations; stopNumber++)
				{
					newTrains[trainNumber].Stops[stopNumber].Departure = sa.ReadOADate();
				}

			}

			// ------------- READ TITLE ----------------
			string title = sa.ReadString();


			return new Fpl(newStops, newTrains, title);
		}

		/// <summary>
		/// Save the Fpl object to the stream.
		/// </summary>
		/// <param name="stream">Stream to write to.</param>
		/// <param name="obj">Fpl to save to stream.</param>
		public void Serialize(Stream stream, Fpl obj)
		{
			/*===== FORMAT =====
			 * Version					Int16
			 * 
			 * NumberOfTrains			Byte
			 * per train:
			 *   Name|AdditionalText	String
			 *   Color					Color
			 * 
			 * NumberOfStops + 2		Int
			 * per stop station:
			 *   Name					String
			 *   Distance				Decimal
			 * 
			 * per train:
			 *   Arrivals				OADate[StopStations.count]
			 *   Departures				OADate[StopStations.count]
			 * 
			 * Title		String
			 */
			var sa = new FplStreamAccessor_v2(stream);

			List<Train> trains = obj.Trains;
			Dictionary<int, StopStation> stops = obj.StopStations;

			// ------------- WRITE TRAIN DATA -------------
			sa.WriteVersion();

			// This must match the one-byte count that Deserialize reads.
			sa.WriteByte(trains.Count);

			foreach (Train t in trains)
			{
				sa.WriteString(t.Name + "|" + t.AdditionalText);
				sa.WriteColor(t.Color);
			}

			// ------------- WRITE STATION DATA -----------
			sa.WriteInt32(stops.Count + 2);
			// Stations are written in key order so their positions line up with the indices the
			// reader assigns.
			foreach (var stop in stops.OrderBy(x => x.Key))
			{
				sa.WriteString(stop.Value.Name);
				sa.WriteDecimal(stop.Value.Distance);
			}


			// ------------- WRITE STOP INFORMATIONS FOR EVERY TRAIN-----------
			foreach (var train in trains)
			{
				// The reader expects exactly one arrival and one departure per station for each
				// train, in station key order.
				foreach (var stop in train.Stops.OrderBy(x => x.Key))
				{
					sa.WriteOADate(stop.Value.Arrival);
				}

				foreach (var stop in train.Stops.OrderBy(x => x.Key))
				{
					sa.WriteOADate(stop.Value.Departure);
				}
			}

			// ------------- WRITE TITLE ---------------
			sa.WriteString(obj.Title);
		}
	}
}
