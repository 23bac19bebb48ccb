/*
 * Adapts a List<OpticsAlignmentParameter> to IListWrapper. A caller either starts from an empty
 * list or hands one in, then appends items through AddItem, which refuses non-null objects of
 * other types. Items are read back through GetItems or enumeration, and the wrapper and the caller
 * share one List throughout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Serialization.CSharp;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Libraries.TemMicroscope
{
    public class ListOpticsAlignmentParameterWrapper : IListWrapper
    {
        private List<OpticsAlignmentParameter> innerList { get; set; }

        public ListOpticsAlignmentParameterWrapper()
        {
            innerList = new List<OpticsAlignmentParameter>();
        }

        public ListOpticsAlignmentParameterWrapper(object items)
        {
            innerList = (List<OpticsAlignmentParameter>)items;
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
            if (!(item is OpticsAlignmentParameter) && item != null)
            {
                throw new ArgumentException("Passed parameter is of type '" + item.GetType()?.ToString() + "', but expected is 'OpticsAlignmentParameter'.");
            }

            innerList.Add((OpticsAlignmentParameter)item);
        }

        /// <summary>
        /// The IList returned is the wrapped list itself, so Count also reflects items added to it
        /// directly.
        /// </summary>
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
