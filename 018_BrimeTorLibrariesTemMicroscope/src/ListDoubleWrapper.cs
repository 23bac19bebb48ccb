/*
 * Wraps a List<Double> behind IListWrapper so doubles can be added and read back as boxed objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListDoubleWrapper : IListWrapper
    {
        private List<Double> innerList { get; set; }

        public ListDoubleWrapper()
        {
            innerList = new List<Double>();
        }

        public ListDoubleWrapper(object items)
        {
            innerList = (List<Double>)items;
        }

        public Int32 Count
        {
            get
            {
                return innerList.Count;
            }
        }

        /// <summary>
        /// Only a boxed Double is accepted, because the is-test does no numeric conversion.
        /// AddItem(3) throws ArgumentException naming System.Int32, while AddItem(3.0) stores 3.0.
        /// </summary>
        public void AddItem(object item)
        {
            if (!(item is Double))
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'double'.");
            }

            innerList.Add((Double)item);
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
        /// Each element comes out of this enumerator boxed as object.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return innerList.GetEnumerator();
        }
    }
}
