using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Beam blanker of the offline instrument; the beam starts blanked.
    /// </summary>
    internal partial class OfflineOptics
    {
        private bool _beamBlanked = true;

        public bool IsBeamBlanked()
        {
            CheckIfDisposed();
            return _beamBlanked;
        }

        public void UnblankBeam()
        {
            CheckIfDisposed();
            _beamBlanked = false;
        }
    }
}
