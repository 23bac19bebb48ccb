using System;
using BrimeTor.Upc.Interface.Enumerations;

namespace BrimeTor.Upc.Interface.Structures
{
    /// <summary>
    /// <para>Parameters for correction of first order aberrations, checked when they are built.</para>
    /// <para>The frequency limit may be given in pixels or in reciprocal meters, not both; when neither
    /// is given, SpecifyCutoffFrequencyInPixels stays null and the correction keeps its default.</para>
    /// </summary>
    public class CorrectAberrationsParameters
    {
        /// <exception cref="ArgumentException">When the dwell time is not positive, a cutoff is 0 or both cutoffs are given.</exception>
        public CorrectAberrationsParameters(CorrectAberrationMethod method, double? dwellTime = null,
            int? cutOffInPixels = null, double? cutOffInSpatialFrequency = null)
        {
            if (dwellTime <= 0)
                throw new ArgumentException("Dwell time must be greater than 0.");
            if (cutOffInPixels.HasValue && cutOffInSpatialFrequency.HasValue)
                throw new ArgumentException("It is not possible to specify cutoff limit in both units.");
            if (cutOffInPixels == 0)
                throw new ArgumentException("Cutoff in pixels can't be 0.");
            if (cutOffInSpatialFrequency == 0)
                throw new ArgumentException("Cutoff spatial frequency can't be 0.");

            Method = method;
            DwellTime = dwellTime;
            CutoffFrequencyInPixels = cutOffInPixels;
            CutoffSpatialFrequency = cutOffInSpatialFrequency;
            if (cutOffInPixels.HasValue || cutOffInSpatialFrequency.HasValue)
                SpecifyCutoffFrequencyInPixels = cutOffInPixels.HasValue;
        }

        public CorrectAberrationMethod Method { get; }

        /// <summary>
        /// <para>Dwell time for making poor man's elliptical image.</para>
        /// </summary>
        public double? DwellTime { get; }

        /// <summary>
        /// <para>Frequency limit expressed in image pixels. Should be a value from 1 to 512.</para>
        /// </summary>
        public int? CutoffFrequencyInPixels { get; }

        /// <summary>
        /// <para>Frequency limit expressed in reciprocal meters. Should be a value from 2.0 E8 to 4.0E8.</para>
        /// </summary>
        public double? CutoffSpatialFrequency { get; }

        /// <summary>
        /// True when the limit is given in pixels, false when in reciprocal meters.
        /// </summary>
        public bool? SpecifyCutoffFrequencyInPixels { get; }
    }
}
