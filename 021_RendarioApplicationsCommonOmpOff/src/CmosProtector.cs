/*
 * A cmos protector that always reports Retracted.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal class CmosProtector : OmpBaseOffline, ICmosProtector
    {
        public CmosProtectorState GetState()
        {
            return CmosProtectorState.Retracted;
        }
    }
}
