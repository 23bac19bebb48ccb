using BrimeTor.TemCommon.Primitives;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Raw preset of the X lens alignment; check IsAvailable first.
    /// </summary>
    public interface IXLensAlignments
    {
        double PresetRaw { get; set; }
        /// <summary>
        /// The limits within which PresetRaw may be set.
        /// </summary>
        Range<double> PresetLimits { get; }
        bool IsAvailable { get; }
    }
}
