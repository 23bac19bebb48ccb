using System;

namespace Evbera.AutoStar
{
    /// <summary>
    /// Hands out the corrector tuning service; disposing it closes the connection.
    /// </summary>
    public interface ICorrectorFactory : IDisposable
    {
        ICorrectorTuning GetCorrectorTuning();
    }
}
