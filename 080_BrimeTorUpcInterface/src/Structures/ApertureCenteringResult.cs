using System.Collections.Generic;
using BrimeTor.Upc.Interface.Enumerations;

namespace BrimeTor.Upc.Interface.Structures
{
    /// <summary>
    /// Result of an aperture centering run: its quality, the off-centre distance of each aperture and a message.
    /// </summary>
    public class ApertureCenteringResult
    {
        public ApertureCenteringResult(ResultQuality quality, List<CenteringResult> offCenterDistances, string message)
        {
            Quality = quality;
            OffCenterDistances = offCenterDistances;
            Message = message;
        }

        public ResultQuality Quality { get; }
        public List<CenteringResult> OffCenterDistances { get; }
        public string Message { get; }
    }
}
