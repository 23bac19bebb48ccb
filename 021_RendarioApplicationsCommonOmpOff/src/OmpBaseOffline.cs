using System;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Base of the offline instrument's parts: once disposed, a part refuses further calls.
    /// </summary>
    internal abstract class OmpBaseOffline
    {
        private bool _disposed;

        protected void CheckIfDisposed()
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        protected virtual void Dispose(bool disposing)
        {
            _disposed = true;
        }
    }
}
