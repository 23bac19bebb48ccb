using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Tests.Common.Extensions
{
	/// <summary>
	/// Extensions for building test sequences.
	/// </summary>
	public static class EnumerableExtensions
	{
		/// <summary>
		/// Returns the sequence repeated the given number of times, e.g. (a, b) twice gives (a, b, a, b).
		/// </summary>
		public static IEnumerable<T> Repeat<T>(this IEnumerable<T> source, int count)
		{
			var items = source.ToList();
			return Enumerable.Range(0, count).SelectMany(_ => items);
		}
	}
}
