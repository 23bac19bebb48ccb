using BrimeTor.Upc.Interface.Structures;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Centers the condenser (C2) aperture; check IsC2CenteringAvailable before running.
    /// </summary>
    public interface IApertureCentering
    {
        bool IsC2CenteringAvailable { get; }
        /// <summary>
        /// Null fields in the parameters are left to the centering run.
        /// </summary>
        ApertureCenteringResult C2Centering(ApertureCenteringParameters parameters);
    }
}
