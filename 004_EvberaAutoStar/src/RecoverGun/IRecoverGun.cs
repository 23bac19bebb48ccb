using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.RecoverGun
{
    /// <summary>
    /// The gun recovery procedure, run through its task.
    /// </summary>
    public interface IRecoverGun
    {
        ITask Task();
        Version GetSoftwareVersion();
    }
}
