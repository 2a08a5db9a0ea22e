using System;
using System.Collections.Generic;
using System.Linq;

namespace BildfplBL.Serializers
{
	public static class EnumerableExtensions
	{
		/// <summary>
		/// The largest selected value, or 0 for an empty sequence.
		/// </summary>
		public static double MaxOrDefault<T>(this IEnumerable<T> source, Func<T, double> selector)
		{
			return source.Select(selector).DefaultIfEmpty(0).Max();
		}
	}
}
