/*
 * Wraps a List<Int32> behind IListWrapper so integers can be stored and read back as boxed
 * objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListInt32Wrapper : IListWrapper
    {
        private List<Int32> innerList { get; set; }

        public ListInt32Wrapper()
        {
            innerList = new List<Int32>();
        }

        /// <summary>
        /// Shares the given List&lt;Int32&gt; rather than copying it.
        /// </summary>
        public ListInt32Wrapper(object items)
        {
            innerList = (List<Int32>)items;
        }

        public Int32 Count
        {
            get
            {
                return innerList.Count;
            }
        }

        /// <summary>
        /// Only a boxed Int32 passes, because other numeric types are not converted. A boxed long 5
        /// or a double 5.0 raises ArgumentException, while int 5 is stored.
        /// </summary>
        public void AddItem(object item)
        {
            if (!(item is Int32))
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'int'.");
            }

            innerList.Add((Int32)item);
        }

        public IList GetItems()
        {
            return innerList;
        }

        public void ResetItems()
        {
            innerList = null;
        }

        public IEnumerator GetEnumerator()
        {
            return innerList.GetEnumerator();
        }
    }
}
