using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BrimeTor.TemCommon.Collections
{
	/// <summary>
	/// A list in insertion order that skips an item it already contains.
	/// </summary>
	public class UniqueList<T> : Collection<T>
	{
		public void AddRange(IEnumerable<T> items)
		{
			foreach (var item in items)
			{
				Add(item);
			}
		}

		public void RemoveAll(Predicate<T> match)
		{
			foreach (var item in this.Where(i => match(i)).ToList())
			{
				Remove(item);
			}
		}

		protected override void InsertItem(int index, T item)
		{
			if (!Contains(item))
			{
				base.InsertItem(index, item);
			}
		}
	}
}
