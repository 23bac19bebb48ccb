using BrimeTor.Upc.Interface.Structures;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Centers the beam; check IsAvailable before running.
    /// </summary>
    public interface IBeamCentering
    {
        bool IsAvailable { get; }
        /// <summary>
        /// Null fields in the settings are left to the centering run.
        /// </summary>
        BeamCenteringResult Run(BeamCenteringSettings settings);
    }
}
