/*
 * Keeps MagnificationData items in one List and serves them to code that knows only IListWrapper.
 * Items enter through AddItem after a type check. They leave through GetItems or GetEnumerator in
 * the order they were added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListMagnificationDataWrapper : IListWrapper
    {
        private List<MagnificationData> innerList { get; set; }

        public ListMagnificationDataWrapper()
        {
            innerList = new List<MagnificationData>();
        }

        public ListMagnificationDataWrapper(object items)
        {
            innerList = (List<MagnificationData>)items;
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
            if (!(item is MagnificationData) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'MagnificationData'.");
            }

            innerList.Add((MagnificationData)item);
        }

        public IList GetItems()
        {
            return innerList;
        }

        /// <summary>
        /// Releases the list reference. Afterwards GetItems returns null, and Count, AddItem and
        /// GetEnumerator have no list to operate on.
        /// </summary>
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
