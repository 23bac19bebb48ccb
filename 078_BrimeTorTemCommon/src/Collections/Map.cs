using System.Collections;
using System.Collections.Generic;

namespace BrimeTor.TemCommon.Collections
{
	/// <summary>
	/// A one-to-one map that can be read in both directions; Add throws when either side is already present.
	/// </summary>
	public class Map<TForward, TReverse> : IEnumerable<KeyValuePair<TForward, TReverse>>
	{
		private readonly Dictionary<TForward, TReverse> forward = new Dictionary<TForward, TReverse>();
		private readonly Dictionary<TReverse, TForward> reverse = new Dictionary<TReverse, TForward>();

		public IReadOnlyDictionary<TForward, TReverse> Forward => forward;
		public IReadOnlyDictionary<TReverse, TForward> Reverse => reverse;

		public void Add(TForward first, TReverse second)
		{
			reverse.Add(second, first);
			forward.Add(first, second);
		}

		public IEnumerator<KeyValuePair<TForward, TReverse>> GetEnumerator() => forward.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
