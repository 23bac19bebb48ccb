/*
 * Plain settings: one double value plus a three-way sign choice.
 */
namespace Evbera.AutoStar.TuneImageCorrector
{
    public enum PctfTargetPhaseSignType
    {
        Positive,
        Zero,
        Negative
    }

    public class Settings
    {
        public double PctfGMaxInverse { get; set; }

        /// <summary>
        /// Starts as Positive unless assigned otherwise.
        /// </summary>
        public PctfTargetPhaseSignType PctfTargetPhaseSign { get; set; } = PctfTargetPhaseSignType.Positive;
    }
}
