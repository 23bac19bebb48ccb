// Stand-in for the vendor's comparison helper on doubles in namespace Rendario (outside code, not
// here).
using System;

namespace Rendario
{
	public static class DoubleExtensions
	{
		/// <summary>
		/// Compares with a tolerance: 0 when the values differ by at most tolerance, else -1 or 1.
		/// </summary>
		public static int CompareTo(this double value, double other, double tolerance)
		{
			return Math.Abs(value - other) <= tolerance ? 0 : value.CompareTo(other);
		}
	}
}
