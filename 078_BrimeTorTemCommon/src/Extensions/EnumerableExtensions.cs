/*
 * Adds AppendRange, which lazily yields the source's items followed by those of the second
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.TemCommon.Extensions
{
	public static class EnumerableExtensions
	{
		public static IEnumerable<T> AppendRange<T>(this IEnumerable<T> source, IEnumerable<T> items) => source.Concat(items);
	}
}
