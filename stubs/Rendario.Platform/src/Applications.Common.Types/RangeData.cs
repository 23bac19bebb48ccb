// Stand-in for the vendor's Rendario.Applications.Common.Types.RangeData<T> (outside code, not here).
using System;

namespace Rendario.Applications.Common.Types
{
	/// <summary>
	/// Closed range [Minimum, Maximum]; a value type, so a substituted device (NSubstitute) reports an empty
	/// range rather than null.
	/// </summary>
	public struct RangeData<T> where T : IComparable<T>
	{
		public RangeData(T minimum, T maximum)
		{
			Minimum = minimum;
			Maximum = maximum;
		}

		public T Minimum { get; }

		public T Maximum { get; }

		public bool ContainsValue(T value)
		{
			return value.CompareTo(Minimum) >= 0 && value.CompareTo(Maximum) <= 0;
		}

		public bool Contains(T value)
		{
			return ContainsValue(value);
		}
	}
}
