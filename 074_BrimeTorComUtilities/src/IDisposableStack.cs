using System;
using System.Collections.Generic;

namespace BrimeTor.ComUtilities
{
    /// <summary>
    /// Collects objects whose lifetime ends together; Dispose releases them in reverse order of pushing.
    /// </summary>
    public interface IDisposableStack : IDisposable
    {
        void Push(object item);

        void PushRange(IEnumerable<object> items);
    }
}
