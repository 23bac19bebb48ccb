using System;

namespace BrimeTor.ComUtilities.Extensions
{
    public static class ComExtensions
    {
        /// <summary>
        /// Casts to another interface of the same object (a QueryInterface for COM objects).
        /// </summary>
        public static T As<T>(this object instance)
        {
            return (T)instance;
        }

        /// <summary>
        /// Wraps the instance so that disposing the wrapper releases it (see <see cref="ReleaseComInstance"/>).
        /// </summary>
        public static IDisposable<T> ToDisposableComInstance<T>(this T instance, IMarshalWrapper comReleaser = null) where T : class
        {
            return new DisposableWrapper<T>(instance, i => i.ReleaseComInstance(comReleaser));
        }

        /// <summary>
        /// Releases the instance as a COM object, which leaves plain objects untouched. Without a releaser, a
        /// <see cref="ComReleaser"/> is used.
        /// </summary>
        public static void ReleaseComInstance(this object instance, IMarshalWrapper comReleaser = null)
        {
            (comReleaser ?? new ComReleaser()).ReleaseComObject(instance);
        }

        public static void DisposeIfDisposable(this object instance)
        {
            (instance as IDisposable)?.Dispose();
        }

        /// <summary>
        /// The exception's HRESULT as an unsigned number, as COM error codes are written.
        /// </summary>
        public static uint GetHResult(this Exception exception)
        {
            return unchecked((uint)exception.HResult);
        }
    }
}
