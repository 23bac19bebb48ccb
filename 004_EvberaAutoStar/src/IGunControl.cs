/*
 * Declares gun control, which currently offers one factory method for an IRecoverGun.
 */
using Evbera.AutoStar.RecoverGun;

namespace Evbera.AutoStar
{
    public interface IGunControl
    {
        IRecoverGun CreateRecoverGun();
    }
}
