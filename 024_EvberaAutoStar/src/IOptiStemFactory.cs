using System;

namespace Evbera.AutoStar
{
    /// <summary>
    /// Hands out the OptiStem service; disposing it closes the connection.
    /// </summary>
    public interface IOptiStemFactory : IDisposable
    {
        IOptiStem GetOptiStem();
    }
}
