/*
 * Stores Aperture values for code that handles lists only as IListWrapper, object and IList. The
 * wrapper and any list passed to its second constructor are one and the same object. Additions
 * made through AddItem and changes made directly to that list are therefore visible to both sides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListApertureWrapper : IListWrapper
    {
        private List<Aperture> innerList { get; set; }

        public ListApertureWrapper()
        {
            innerList = new List<Aperture>();
        }

        public ListApertureWrapper(object items)
        {
            innerList = (List<Aperture>)items;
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
            if (!(item is Aperture) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'Aperture'.");
            }

            innerList.Add((Aperture)item);
        }

        public IList GetItems()
        {
            return innerList;
        }

        public void ResetItems()
        {
            innerList = null;
        }

        /// <summary>
        /// Returns the list's own enumerator, so adding an item while a loop over it is running
        /// makes the next MoveNext throw InvalidOperationException.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return innerList.GetEnumerator();
        }
    }
}
