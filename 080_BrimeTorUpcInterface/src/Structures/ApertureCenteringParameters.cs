using System.Collections.Generic;

namespace BrimeTor.Upc.Interface.Structures
{
    /// <summary>
    /// Parameters of an aperture centering run; a null value leaves the choice to the run.
    /// </summary>
    public class ApertureCenteringParameters
    {
        public double? MaximumAllowedDistance { get; set; }
        public List<string> ApertureNames { get; set; }
        public int? MaximumIterations { get; set; }
        public bool? BeamDiameterChangeAllowed { get; set; }
        public bool? StageMovementAllowed { get; set; }
        public bool? CheckOnlyMode { get; set; }
    }
}
