/*
 * Wraps a List<CameraLengthData> behind IListWrapper, turning untyped calls into typed list
 * operations. The list reference is the only state. ResetItems clears that reference, so it
 * belongs after all other use of the wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListCameraLengthDataWrapper : IListWrapper
    {
        private List<CameraLengthData> innerList { get; set; }

        public ListCameraLengthDataWrapper()
        {
            innerList = new List<CameraLengthData>();
        }

        /// <summary>
        /// Passing null is accepted and leaves the wrapper without a list. Passing a list of
        /// another element type throws InvalidCastException.
        /// </summary>
        public ListCameraLengthDataWrapper(object items)
        {
            innerList = (List<CameraLengthData>)items;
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
            if (!(item is CameraLengthData) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'CameraLengthData'.");
            }

            innerList.Add((CameraLengthData)item);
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
