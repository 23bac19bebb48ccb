using Rendario.Applications.Common.Omp.Interface;
using Rendario.SharedObjects;

namespace Rendario.Applications.Common.Omp.Offline
{
    /// <summary>
    /// Simulated holder loading with a single tilt holder in the stage.
    /// </summary>
    internal class SpecimenHolderLoading : OmpBaseOffline, ISpecimenHolderLoading
    {
        public SpecimenHolderLoading()
        {
            SelectedSpecimenHolder = new SpecimenHolder(Holder.SingleTilt);
        }

        /// <summary>
        /// Getter-only and set in the constructor, so the selection cannot change afterwards.
        /// </summary>
        public ISpecimenHolder SelectedSpecimenHolder { get; }

        /// <summary>
        /// Private, so callers reach the holder only through ISpecimenHolder.
        /// </summary>
        private class SpecimenHolder : ISpecimenHolder
        {
            public SpecimenHolder(Holder type)
            {
                Type = type;
            }

            public Holder Type { get; }
        }
    }

    internal class UserDoorHatch : IUserDoorHatch
    {
    }

    internal class SpecimenHolderPresenceDetection : ISpecimenHolderPresenceDetection
    {
    }

    internal class SpecimenHolderId : ISpecimenHolderId
    {
    }
}
