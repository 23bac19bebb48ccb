/*
 * Pairs an object with an optional callback that disposal runs on it, so a using block can clean
 * it up.
 */
using System;

namespace BrimeTor.ComUtilities
{
    public sealed class DisposableWrapper<T> : IDisposable<T> where T : class
    {
        private readonly Action<T>? disposeAction;
        public T Instance {get;}
        public DisposableWrapper(T instance, Action<T>? disposeAction)
        {
            Instance = instance;
            this.disposeAction = disposeAction;
        }

        public void Dispose()
        {
            // A null action makes disposal do nothing; each call reruns it.
            disposeAction?.Invoke(Instance);
        }
    }
}
