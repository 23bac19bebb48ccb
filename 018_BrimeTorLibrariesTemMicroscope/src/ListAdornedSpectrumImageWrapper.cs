/*
 * Holds AdornedSpectrumImageHandle objects in a List and exposes them through the untyped
 * IListWrapper members. Items arrive as object and AddItem checks them against the handle type.
 * GetItems and GetEnumerator hand out the live list rather than a copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListAdornedSpectrumImageWrapper : IListWrapper
    {
        private List<AdornedSpectrumImageHandle> innerList { get; set; }

        public ListAdornedSpectrumImageWrapper()
        {
            innerList = new List<AdornedSpectrumImageHandle>();
        }

        public ListAdornedSpectrumImageWrapper(object items)
        {
            innerList = (List<AdornedSpectrumImageHandle>)items;
        }

        public Int32 Count
        {
            get
            {
                return innerList.Count;
            }
        }

        /// <summary>
        /// The throw needs both a failed type test and a non-null item, so null skips it and goes
        /// on to the cast. Any other object, such as a string, raises ArgumentException naming its
        /// runtime type.
        /// </summary>
        public void AddItem(object item)
        {
            if (!(item is AdornedSpectrumImageHandle) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'AdornedSpectrumImage'.");
            }

            innerList.Add((AdornedSpectrumImageHandle)item);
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
