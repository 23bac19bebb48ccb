/*
 * A list wrapper that only records an element type definition. Every member throws
 * NotImplementedException, so it can't be counted, enumerated, filled or reset, and the
 * serializers can't write or read items through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Serialization.CSharp
{
    public class UnknownListWrapper : IListWrapper
    {
        public UnknownListWrapper(DataTypeDefinition templateArgumentTypeDefinition)
        {
            this.templateArgumentTypeDefinition = templateArgumentTypeDefinition;
        }

        public int Count
        {
            get { throw new NotImplementedException("UnknownListWrapper does not provide number of items."); }
        }

        public IEnumerator GetEnumerator()
        {
            throw new NotImplementedException("UnknownListWrapper does not provide item enumerator.");
        }

        public void AddItem(object item)
        {
            throw new NotImplementedException("UnknownListWrapper does not accept items.");
        }

        public IList GetItems()
        {
            throw new NotImplementedException("UnknownListWrapper does not provide list of items.");
        }

        public void ResetItems()
        {
            throw new NotImplementedException("UnknownListWrapper is not able to reset list of items.");
        }

        private DataTypeDefinition templateArgumentTypeDefinition;
    }
}
