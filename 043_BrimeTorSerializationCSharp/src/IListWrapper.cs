/*
 * Enumerable list contract with add, get, reset and count members, created by ListFactory.
 */
using System.Collections;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;

namespace BrimeTor.Serialization.CSharp
{
    public interface IListWrapper : IEnumerable
    {
        void AddItem(object item);
        IList GetItems();
        void ResetItems();
        int Count { get; }
    }
}
