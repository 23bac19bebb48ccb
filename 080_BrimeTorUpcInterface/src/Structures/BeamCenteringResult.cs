using BrimeTor.Upc.Interface.Enumerations;

namespace BrimeTor.Upc.Interface.Structures
{
    /// <summary>
    /// Result of a beam centering run: its quality, the distance of the beam from the target and a message.
    /// </summary>
    public class BeamCenteringResult
    {
        public BeamCenteringResult(ResultQuality quality, double offCenterDistance, string message)
        {
            Quality = quality;
            OffCenterDistance = offCenterDistance;
            Message = message;
        }

        public ResultQuality Quality { get; }
        public double OffCenterDistance { get; }
        public string Message { get; }
    }
}
