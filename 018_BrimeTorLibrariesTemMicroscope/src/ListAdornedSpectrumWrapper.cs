/*
 * Adapts a List<AdornedSpectrum> to IListWrapper so callers can work with it through object and
 * IList alone. The list is either created empty or taken over from the caller. AddItem fills it
 * one checked item at a time, and GetItems or GetEnumerator read it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListAdornedSpectrumWrapper : IListWrapper
    {
        private List<AdornedSpectrum> innerList { get; set; }

        public ListAdornedSpectrumWrapper()
        {
            innerList = new List<AdornedSpectrum>();
        }

        public ListAdornedSpectrumWrapper(object items)
        {
            innerList = (List<AdornedSpectrum>)items;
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
            if (!(item is AdornedSpectrum) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'AdornedSpectrum'.");
            }

            innerList.Add((AdornedSpectrum)item);
        }

        public IList GetItems()
        {
            return innerList;
        }

        /// <summary>
        /// Drops only this wrapper's reference; the list itself keeps its items, so a reference
        /// obtained earlier from GetItems still sees them.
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
