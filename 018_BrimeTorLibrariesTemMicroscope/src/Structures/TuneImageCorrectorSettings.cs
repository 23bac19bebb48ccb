/*
 * Exposes the image corrector settings structure. Its phase sign string takes values such as those
 * listed in TuneImageCorrectorTargetPhaseSignType.
 */
using BrimeTor.Common.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    public class TuneImageCorrectorSettings : BrimeTor.Libraries.TemMicroscope._StructuresShell.TuneImageCorrectorSettings
    {
        /// <summary>
        /// The double converts to the base's double?, so this overload cannot store a null G max
        /// inverse. The sign string may still be null.
        /// </summary>
        public TuneImageCorrectorSettings(double phaseContrastTransferFunctionGMaxInverse, string phaseContrastTransferFunctionTargetPhaseSign) : base(phaseContrastTransferFunctionGMaxInverse, phaseContrastTransferFunctionTargetPhaseSign)
        {
        }
        public TuneImageCorrectorSettings() : base()
        {
        }
    }
}
