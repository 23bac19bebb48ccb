using System;
using System.Collections.Generic;

namespace BrimeTor.TemCommon.Tools
{
	public static class Comparer
	{
		public const double DefaultTolerance = 1e-9;

		/// <summary>
		/// True when the values differ by no more than the (absolute) tolerance.
		/// </summary>
		public static bool EqualsWithTolerance(double first, double second, double tolerance = DefaultTolerance)
		{
			return Math.Abs(first - second) <= tolerance;
		}

		public static IEqualityComparer<double> GetToleranceEqualityComparer(double tolerance)
		{
			return new ToleranceEqualityComparer(tolerance);
		}

		private class ToleranceEqualityComparer : IEqualityComparer<double>
		{
			private readonly double tolerance;

			public ToleranceEqualityComparer(double tolerance)
			{
				this.tolerance = tolerance;
			}

			public bool Equals(double x, double y) => EqualsWithTolerance(x, y, tolerance);

			/// <summary>
			/// Equal within tolerance does not mean equal hashes, so all values share one hash and hashed
			/// lookups fall back to Equals.
			/// </summary>
			public int GetHashCode(double obj) => 0;
		}
	}
}
