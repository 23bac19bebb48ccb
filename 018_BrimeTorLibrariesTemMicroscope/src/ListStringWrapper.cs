/*
 * Wraps a List<String> behind IListWrapper so strings can be added and read back through untyped
 * calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListStringWrapper : IListWrapper
    {
        private List<String> innerList { get; set; }

        public ListStringWrapper()
        {
            innerList = new List<String>();
        }

        public ListStringWrapper(object items)
        {
            innerList = (List<String>)items;
        }

        public Int32 Count
        {
            get
            {
                return innerList.Count;
            }
        }

        /// <summary>
        /// Null is let through and stored as a null entry, raising Count by one. A non-string such
        /// as a boxed int 7 throws ArgumentException naming System.Int32.
        /// </summary>
        public void AddItem(object item)
        {
            if (!(item is String) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'string'.");
            }

            innerList.Add((String)item);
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
