/*
 * Exposes the probe corrector settings structure, which has two optional double items.
 */
using BrimeTor.Common.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    public class TuneProbeCorrectorSettings : BrimeTor.Libraries.TemMicroscope._StructuresShell.TuneProbeCorrectorSettings
    {
        /// <summary>
        /// Both doubles convert to double?, so this overload always stores numbers, never null.
        /// </summary>
        public TuneProbeCorrectorSettings(double probeSemiApertureAngle, double probeCurrent) : base(probeSemiApertureAngle, probeCurrent)
        {
        }
        public TuneProbeCorrectorSettings() : base()
        {
        }
    }
}
