namespace BrimeTor.TemCommon.Tools
{
	public static class DoubleExtensions
	{
		/// <summary>
		/// Comparer.EqualsWithTolerance called on the first value.
		/// </summary>
		public static bool EqualsWithTolerance(this double first, double second, double tolerance = Comparer.DefaultTolerance)
		{
			return Comparer.EqualsWithTolerance(first, second, tolerance);
		}
	}
}
