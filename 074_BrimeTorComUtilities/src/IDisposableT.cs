using System;

namespace BrimeTor.ComUtilities
{
    /// <summary>
    /// An instance together with the disposal that releases it.
    /// </summary>
    public interface IDisposable<out T> : IDisposable
    {
        T Instance { get; }
    }
}
