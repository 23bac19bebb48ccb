/*
 * Wraps a List<AdornedImage> behind the untyped IListWrapper members, so code that knows only
 * object and IList can count, append, fetch and enumerate the items. AddItem checks each element's
 * type before adding it. ResetItems drops the list, after which Count, AddItem and GetEnumerator
 * have no list to work on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListAdornedImageWrapper : IListWrapper
    {
        private List<AdornedImage> innerList { get; set; }

        public ListAdornedImageWrapper()
        {
            innerList = new List<AdornedImage>();
        }

        /// <summary>
        /// Adopts the caller's list itself, not a copy, so items added here show up in that list.
        /// An argument of another type throws InvalidCastException.
        /// </summary>
        public ListAdornedImageWrapper(object items)
        {
            innerList = (List<AdornedImage>)items;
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
            if (!(item is AdornedImage) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'AdornedImage'.");
            }

            innerList.Add((AdornedImage)item);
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
