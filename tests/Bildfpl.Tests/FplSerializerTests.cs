/*
 * Round-trip tests for the schedule file format. CreateFpl builds three stations and two trains.
 * Serialize writes a schedule to a byte array in memory, Deserialize reads bytes back, and
 * AssertEqual compares two schedules field by field. These helpers are internal and static, so
 * MainTests and ProgramTestBase use the same sample schedule, file bytes and comparison. Other
 * tests check that cut or malformed input throws, and that a train's direction follows its stop
 * times.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BildfplBL.Entities;
using BildfplBL.Serializers;
using Xunit;

namespace Bildfpl.Tests
{
	public class FplSerializerTests
	{
		internal static Fpl CreateFpl()
		{
			// Each key equals its station's ID, and distances rise along the line, so station 0 is
			// at the start and station 2 at the end.
			var stations = new Dictionary<int, StopStation>
			{
				{ 0, new StopStation(0, "Altstadt", 0m) },
				{ 1, new StopStation(1, "Bergheim", 7.25m) },
				{ 2, new StopStation(2, "Seefeld", 15.5m) },
			};
			// Times rise from station 0 to station 2 (7:00, 7:10/7:11, 7:20); the first stop has
			// no arrival and the last has no departure.
			var forward = new Train("RB 1", "hält überall", Color.FromArgb(128, 0, 0, 255));
			forward.Stops[0] = new Stop(null, At(7, 0));
			forward.Stops[1] = new Stop(At(7, 10), At(7, 11));
			forward.Stops[2] = new Stop(At(7, 20), null);
			// Times fall from station 0 (8:30) to station 2 (8:05), and station 1 has neither
			// time, so both nulls must survive the round trip.
			var backward = new Train("RB 2", "", Color.Red);
			backward.Stops[0] = new Stop(At(8, 30), null);
			backward.Stops[1] = new Stop(null, null);
			backward.Stops[2] = new Stop(null, At(8, 5));
			return new Fpl(stations, new List<Train> { forward, backward }, "Strecke 1");
		}

		/// <summary>
		/// A fixed date keeps expected and read-back DateTime values equal under Assert.Equal.
		/// </summary>
		internal static DateTime At(int hour, int minute)
		{
			return new DateTime(2026, 1, 5, hour, minute, 0);
		}

		internal static byte[] Serialize(Fpl fpl)
		{
			using (var stream = new MemoryStream())
			{
				new FplSerializer().Serialize(stream, fpl);
				// ToArray copies the written bytes out before the stream is disposed.
				return stream.ToArray();
			}
		}

		internal static Fpl Deserialize(byte[] data)
		{
			return new FplSerializer().Deserialize(new MemoryStream(data));
		}

		internal static void AssertEqual(Fpl expected, Fpl actual)
		{
			Assert.Equal(expected.Title, actual.Title);
			// Anonymous objects compare by value, so the sequences match only if every station's
			// ID, name and distance agree in order.
			Assert.Equal(expected.StopStations.Values.Select(x => new { x.ID, x.Name, x.Distance }), actual.StopStations.Values.Select(x => new { x.ID, x.Name, x.Distance }));
			// Colors are compared as ARGB integers, because Color structs with the same value can
			// still differ by name, for example Color.Red against the same value read back as raw
			// ARGB.
			Assert.Equal(expected.Trains.Select(x => new { x.Name, x.AdditionalText, Color = x.Color.ToArgb() }), actual.Trains.Select(x => new { x.Name, x.AdditionalText, Color = x.Color.ToArgb() }));
			// Stops are compared train by train at the same index, so trains must come back in
			// their original order.
			for (int i = 0; i < expected.Trains.Count; i++)
				Assert.Equal(expected.Trains[i].Stops.Select(x => new { x.Key, x.Value.Arrival, x.Value.Departure }), actual.Trains[i].Stops.Select(x => new { x.Key, x.Value.Arrival, x.Value.Departure }));
		}

		[Fact]
		public void WrittenScheduleReadsBackEqual()
		{
			Fpl fpl = CreateFpl();
			AssertEqual(fpl, Deserialize(Serialize(fpl)));

			// Writing the same schedule again after replacing station 1 checks that the new
			// distance, 1.05, is what gets written.
			fpl.StopStations[1] = new StopStation(1, "Bergheim", 1.05m);
			AssertEqual(fpl, Deserialize(Serialize(fpl)));
		}

		[Fact]
		public void BrokenFilesAreRefused()
		{
			byte[] data = Serialize(CreateFpl());
			// Twenty bytes cut the data partway, so reading runs past the end and throws instead
			// of returning a partial schedule.
			Assert.Throws<EndOfStreamException>(() => Deserialize(data.Take(20).ToArray()));

			// The first byte is the version, as the case below shows; 3 is refused as unreadable.
			data[0] = 3;
			Assert.Throws<InvalidDataException>(() => Deserialize(data));

			// Version 2, no trains, a station count of 1 (stored two higher, so -1 stations).
			var negative = new byte[] { 2, 0, 0 }.Concat(BitConverter.GetBytes(1)).ToArray();
			Assert.Throws<InvalidDataException>(() => Deserialize(negative));
		}

		[Fact]
		public void DirectionFollowsTheTimesAlongTheStations()
		{
			Fpl fpl = CreateFpl();
			// RB 1's times rise along the stations (7:00 to 7:20), while RB 2's fall (8:30 to
			// 8:05).
			Assert.Equal(TrainDirection.Forward, fpl.Trains[0].GetDirection());
			Assert.Equal(TrainDirection.Backward, fpl.Trains[1].GetDirection());

			// A first time typed on a later day than the others still comes first in the day.
			fpl.Trains[0].Stops[0].Departure = At(7, 0).AddDays(1);
			Assert.Equal(TrainDirection.Forward, fpl.Trains[0].GetDirection());
		}
	}
}
