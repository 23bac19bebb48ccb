/*
 * Exposes the image corrector results structure, inheriting its single quality item and accessors
 * from the shell class.
 */
using BrimeTor.Common.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>The structure represents the results of the Instrument.AutomatedTasks.TuneImageCorrector command.</summary>
    public class TuneImageCorrectorResults : BrimeTor.Libraries.TemMicroscope._StructuresShell.TuneImageCorrectorResults
    {
        public TuneImageCorrectorResults(string quality) : base(quality)
        {
        }
        /// <summary>
        /// Leaves quality null, as the shell's parameterless constructor does.
        /// </summary>
        public TuneImageCorrectorResults() : base()
        {
        }
    }
}
