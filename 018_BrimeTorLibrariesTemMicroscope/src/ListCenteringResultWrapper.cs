/*
 * Lets code that sees only IListWrapper build and read a list of CenteringResult items. AddItem
 * type-checks each item on entry and Count counts them. GetItems and GetEnumerator return them in
 * insertion order, all from one shared List instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListCenteringResultWrapper : IListWrapper
    {
        private List<CenteringResult> innerList { get; set; }

        public ListCenteringResultWrapper()
        {
            innerList = new List<CenteringResult>();
        }

        public ListCenteringResultWrapper(object items)
        {
            innerList = (List<CenteringResult>)items;
        }

        public Int32 Count
        {
            get
            {
                return innerList.Count;
            }
        }

        public void AddItem(object item)
        {
            if (!(item is CenteringResult) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'CenteringResult'.");
            }

            innerList.Add((CenteringResult)item);
        }

        /// <summary>
        /// Returns the live list typed as IList. Adding through that IList still checks types,
        /// since List&lt;T&gt; rejects a wrong element with ArgumentException.
        /// </summary>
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
