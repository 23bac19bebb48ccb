/*
 * Holds EdsDetectorSegmentHandle items for code that deals only in IListWrapper, object and IList.
 * The single List is created empty or adopted from the caller, and AddItem guards its element
 * type. GetItems and GetEnumerator expose the list itself, so no copying happens anywhere in the
 * class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListEdsDetectorSegmentWrapper : IListWrapper
    {
        private List<EdsDetectorSegmentHandle> innerList { get; set; }

        public ListEdsDetectorSegmentWrapper()
        {
            innerList = new List<EdsDetectorSegmentHandle>();
        }

        public ListEdsDetectorSegmentWrapper(object items)
        {
            innerList = (List<EdsDetectorSegmentHandle>)items;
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
            if (!(item is EdsDetectorSegmentHandle) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'EdsDetectorSegment'.");
            }

            innerList.Add((EdsDetectorSegmentHandle)item);
        }

        public IList GetItems()
        {
            return innerList;
        }

        /// <summary>
        /// Clearing the reference does not empty the list; a caller holding the list from GetItems
        /// or the constructor keeps all items.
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
