/*
 * Keeps DetectorSegmentHandle items in a List and exposes them through the untyped IListWrapper
 * members. The list comes either fresh from the parameterless constructor or shared from the
 * caller. It grows only by AddItem's checked appends and is read back through GetItems or
 * enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListDetectorSegmentWrapper : IListWrapper
    {
        private List<DetectorSegmentHandle> innerList { get; set; }

        public ListDetectorSegmentWrapper()
        {
            innerList = new List<DetectorSegmentHandle>();
        }

        public ListDetectorSegmentWrapper(object items)
        {
            innerList = (List<DetectorSegmentHandle>)items;
        }

        public Int32 Count
        {
            get
            {
                return innerList.Count;
            }
        }

        /// <summary>
        /// Only non-null objects of another type are refused, with ArgumentException; null reaches
        /// the cast and Add.
        /// </summary>
        public void AddItem(object item)
        {
            if (!(item is DetectorSegmentHandle) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'DetectorSegment'.");
            }

            innerList.Add((DetectorSegmentHandle)item);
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
