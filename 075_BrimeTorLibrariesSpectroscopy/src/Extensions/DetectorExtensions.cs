/*
 * Creates detector contexts and inserts retractable detectors. STEM contexts, single- or
 * multi-segment, are returned with their bit depth already set to 16-bit. SuperX contexts are
 * given dispersion and shaping time, and an invalid value is reported under the parameter's name.
 * SuperX segment IDs 1 to 6 map to the matching EDS stream type. Insertion is requested only for a
 * retractable detector that is not already inserted.
 */
using System;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Extensions
{
    /// <summary>
    /// DetectorExtensions.
    /// </summary>
    internal static class DetectorExtensions
    {
        /// <summary>
        /// Creates and sets 16-bit context.
        /// </summary>
        /// <param name="stemDetector">STEM detector.</param>
        /// <returns>Context.</returns>
        public static IStemDetectorContext Create16BitContext(this IStemDetector stemDetector)
        {
            var context = stemDetector.CreateContext();
            // Bit depth is the only property changed after creation, so the caller receives a
            // context already configured for 16-bit data.
            context.BitDepth = StemDetectorBitDepth.StemDetectorBitDepth_16bit;
            return context;
        }

        /// <summary>
        /// Creates and sets 16-bit context.
        /// </summary>
        /// <param name="stemDetector">STEM detector.</param>
        /// <returns>Context.</returns>
        public static IMultiSegmentStemDetectorContext Create16BitMultiSegmentContext(this IMultiSegmentStemDetector stemDetector)
        {
            var context = stemDetector.CreateMultiSegmentContext();
            context.BitDepth = StemDetectorBitDepth.StemDetectorBitDepth_16bit;
            return context;
        }

        /// <summary>
        /// Creates and sets context.
        /// </summary>
        /// <param name="superXDetector">SuperX detector.</param>
        /// <param name="dispersion">Dispersion.</param>
        /// <param name="shapingTime">Shaping time.</param>
        /// <returns>Context.</returns>
        public static ISuperXDetectorContext CreateContext(this ISuperXDetector superXDetector, double dispersion, double shapingTime)
        {
            // Local helper that turns an ArgumentException from a property setter into a new one
            // whose message names the parameter, e.g. "Shaping time value is not valid."
            static void SetContextParameter(Action setParameterAction, string argumentName)
            {
                try
                {
                    setParameterAction();
                }
                catch (ArgumentException)
                {
                    throw new ArgumentException($"{argumentName} value is not valid.");
                }
            }

            var superXDetectorContext = superXDetector.CreateContext();
            // Dispersion is set before shaping time. If dispersion is rejected, the exception
            // propagates and shaping time is never set; the error then names Dispersion even if
            // both values are bad.
            SetContextParameter(() => superXDetectorContext.Dispersion = dispersion, "Dispersion");
            SetContextParameter(() => superXDetectorContext.ShapingTime = shapingTime, "Shaping time");
            return superXDetectorContext;
        }

        /// <summary>
        /// GetEdsStreamType.
        /// </summary>
        /// <param name="superXSegment">SuperX segment.</param>
        /// <returns>EDS stream type.</returns>
        public static EdsStreamType GetEdsStreamType(this ISuperXSegment superXSegment)
        {
            // Only IDs 1 to 6 are mapped. Any other ID, such as 0 or 7, throws
            // NotSupportedException with that ID in the message.
            return superXSegment.SegmentId switch
            {
                1 => EdsStreamType.Segment1,
                2 => EdsStreamType.Segment2,
                3 => EdsStreamType.Segment3,
                4 => EdsStreamType.Segment4,
                5 => EdsStreamType.Segment5,
                6 => EdsStreamType.Segment6,
                _ => throw new NotSupportedException($"Segment ID {superXSegment.SegmentId} is not supported"),
            };
        }

        /// <summary>
        /// InsertIfRetractable.
        /// </summary>
        /// <param name="detector">Detector.</param>
        public static void InsertIfRetractable(this ISuperXDetector detector)
        {
            // Non-retractable detectors are left alone, and a detector already reported as
            // inserted is not told to insert again.
            if (detector.IsRetractable && detector.InsertionState != DetectorInsertionState.DetectorInsertionState_Inserted)
            {
                detector.Insert();
            }
        }

        /// <summary>
        /// InsertIfRetractable.
        /// </summary>
        /// <param name="detector">Detector.</param>
        public static void InsertIfRetractable(this IStemDetector detector)
        {
            // Applies the same insertion rule to STEM detectors as the SuperX overload above.
            if (detector.IsRetractable && detector.InsertionState != DetectorInsertionState.DetectorInsertionState_Inserted)
            {
                detector.Insert();
            }
        }
    }
}
