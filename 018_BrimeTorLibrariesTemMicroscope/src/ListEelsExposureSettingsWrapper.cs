/*
 * Adapts a List<EelsExposureSettings> to IListWrapper, letting untyped callers append, count and
 * enumerate the settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListEelsExposureSettingsWrapper : IListWrapper
    {
        private List<EelsExposureSettings> innerList { get; set; }

        public ListEelsExposureSettingsWrapper()
        {
            innerList = new List<EelsExposureSettings>();
        }

        /// <summary>
        /// The argument must be a List&lt;EelsExposureSettings&gt;. The wrapper keeps that very
        /// object, so AddItem later appends to the caller's list.
        /// </summary>
        public ListEelsExposureSettingsWrapper(object items)
        {
            innerList = (List<EelsExposureSettings>)items;
        }

        public Int32 Count
        {
            get
            {
                return innerList.Count;
            }
        }

        /// <summary>
        /// A rejected item's runtime type appears in the ArgumentException message, for example
        /// System.String for a string argument.
        /// </summary>
        public void AddItem(object item)
        {
            if (!(item is EelsExposureSettings) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'EelsExposureSettings'.");
            }

            innerList.Add((EelsExposureSettings)item);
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
