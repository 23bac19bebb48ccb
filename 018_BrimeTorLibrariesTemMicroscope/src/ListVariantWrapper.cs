/*
 * Holds Variant items in a List for code that works through IListWrapper. AddItem type-checks each
 * object before appending, while Count and GetItems read the list directly. ResetItems drops the
 * list, so it must come last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListVariantWrapper : IListWrapper
    {
        private List<Variant> innerList { get; set; }

        public ListVariantWrapper()
        {
            innerList = new List<Variant>();
        }

        /// <summary>
        /// Keeps the passed list itself; a list of any other element type fails the cast with
        /// InvalidCastException.
        /// </summary>
        public ListVariantWrapper(object items)
        {
            innerList = (List<Variant>)items;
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
            if (!(item is Variant) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'Variant'.");
            }

            innerList.Add((Variant)item);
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
