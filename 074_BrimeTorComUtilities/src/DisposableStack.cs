/*
 * Collects objects and ends their lifetimes together when disposed. Items are popped last-first:
 * an IDisposable is disposed, and any other object is handed to ReleaseComInstance with the
 * releaser given at construction. Pushes may come one by one or as a range, in any mix, before
 * Dispose.
 */
using System;
using System.Collections.Generic;
using BrimeTor.ComUtilities.Extensions;

namespace BrimeTor.ComUtilities
{
    public class DisposableStack : IDisposableStack
    {
        private readonly Stack<object> items = new Stack<object>();
        /// <summary>
        /// Passed to ReleaseComInstance for non-disposable items; if it is null, ReleaseComInstance
        /// creates a new ComReleaser for each such item.
        /// </summary>
        private readonly IMarshalWrapper comReleaser;

        public DisposableStack(IMarshalWrapper comReleaser)
        {
            this.comReleaser = comReleaser;
        }

        public void Push(object item)
        {
            items.Push(item);
        }

        /// <summary>
        /// Items are pushed in enumeration order, so the last item enumerated is the first one
        /// released.
        /// </summary>
        public void PushRange(IEnumerable<object> items)
        {
            foreach (var item in items)
            {
                Push(item);
            }
        }

        /// <summary>
        /// The last pushed item goes first: disposable items are disposed, any other item is released as a COM object.
        /// </summary>
        public void Dispose()
        {
            // Popping until empty means a second Dispose finds nothing to do; if an item's
            // disposal throws, the items still below it stay on the stack.
            while (items.Count > 0)
            {
                var item = items.Pop();
                if (item is IDisposable disposable)
                {
                    disposable.Dispose();
                }
                else
                {
                    item.ReleaseComInstance(comReleaser);
                }
            }
        }
    }
}
