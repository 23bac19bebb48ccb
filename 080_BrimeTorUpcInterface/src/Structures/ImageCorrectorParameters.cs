using BrimeTor.Upc.Interface.Enumerations;

namespace BrimeTor.Upc.Interface.Structures
{
    /// <summary>
    /// <para> ImageCorrectorParameters class represents the parameters list for tuning of Image corrector.</para>
    /// </summary>
    public class ImageCorrectorParameters
    {

        /// <summary>
        /// Null leaves the choice to the tuning run; both members are nullable so callers can set
        /// only one.
        /// </summary>
        public double? GMaxInverse { get; set; }

        /// <summary>
        /// Null means no target phase sign is requested.
        /// </summary>
        public ImageCorrectorPhaseSign? TargetPhaseSign { get; set; }
	
    }
}
