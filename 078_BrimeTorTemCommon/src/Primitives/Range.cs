/*
 * Closed interval over comparable values. The constructor throws ArgumentException when the
 * minimum exceeds the maximum, and ContainsValue counts both bounds, so [2, 5] contains both 2 and
 * 5.
 */
using System;

namespace BrimeTor.TemCommon.Primitives
{
	public class Range<T> where T : IComparable<T>
	{
		public Range(T minimum, T maximum)
		{
			if (minimum.CompareTo(maximum) > 0)
			{
				throw new ArgumentException("Range is invalid.");
			}

			Minimum = minimum;
			Maximum = maximum;
		}

		public T Minimum { get; }
		public T Maximum { get; }

		public bool ContainsValue(T value) => Minimum.CompareTo(value) <= 0 && value.CompareTo(Maximum) <= 0;

		public override string ToString() => $"[{Minimum}, {Maximum}]";
	}
}
