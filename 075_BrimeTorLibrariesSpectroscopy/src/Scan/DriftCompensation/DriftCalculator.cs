/*
 * Corrects the translation of a scan transformation for sample drift between frames. ApplyShift
 * turns a pixel shift into the transformation's normalized coordinates, keeps the first accepted
 * shift as a reference, and moves the translation back by the drift measured since then. Allowed
 * translations come from the scan range, which is read on every call. A result outside them throws
 * instead of being applied.
 */
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Drawing;
using System;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation
{
    public class DriftCalculator : IDriftCalculator
    {
        private readonly IScan scan;
        /// <summary>
        /// Null until the first frame that passes the confidence threshold, then never cleared, so
        /// each later shift is measured against that frame.
        /// </summary>
        private PointD? frameZeroShiftResult;

        public DriftCalculator(IScan scan)
        {
            this.scan = scan;
        }

        public TransformationMatrix2D ApplyShift(TransformationMatrix2D transformation, ShiftResult shiftResult,
            System.Drawing.Size resolution)
        {
            // Read before the confidence check, so a rotated range throws even for a frame that
            // would be skipped.
            PointDRange transformationRange = GetTransformationRange();

            // Skipped frames also leave the reference shift unset.
            if (shiftResult.Confidence < DriftCompensationConstants.ConfidenceThreshold)
            {
                return transformation;
            }
            /*
             * Important assumption: shift and transformation values are normalized (0, 1) and shift
             * and transformation are in absolute coordinates (unlike ScanService coordinates).
             */
            var shiftNormalized = new PointD(shiftResult.Dx / resolution.Width, shiftResult.Dy / resolution.Height);
            //Memorize reference drift for subsequent shift calculation. This is an equivalent to initial ScanPosition.
            var shift = frameZeroShiftResult ?? (frameZeroShiftResult = shiftNormalized).Value;
            // Subtracts the drift since the first accepted frame from the translation. The first
            // accepted frame leaves the translation unchanged.
            var correctedShift = new PointD(transformation.A13 - (shiftNormalized.X - shift.X),
                transformation.A23 - (shiftNormalized.Y - shift.Y));

            // Example at 512 by 512 pixels: a first accepted Dx of 10.24 is stored as 0.02, and a
            // later Dx of 20.48 gives 0.04, so an A13 of 0.3 becomes 0.3 - (0.04 - 0.02) = 0.28.
            if (transformationRange.Contains(correctedShift))
            {
                transformation.A13 = correctedShift.X;
                transformation.A23 = correctedShift.Y;
            }
            else
            {
                throw new ArgumentOutOfRangeException("shiftResult",
                    "Unable to apply drift correction (measured drift is out of range). " +
                    $"Feature location: {correctedShift}, range: {transformationRange}");
            }

            return transformation;
        }

        private PointDRange GetTransformationRange()
        {
            var transformation = scan.GetScanRange();
            // Only diagonal and translation terms feed the range, so any off-diagonal value is
            // rejected.
            if (transformation.A12.CompareTo(0, double.Epsilon) != 0 ||
                transformation.A21.CompareTo(0, double.Epsilon) != 0)
            {
                throw new InvalidOperationException(
                    "Unable to apply drift correction (rotation transformation is not supported).");
            }

            // The range spans from (A13, A23) to translation plus scale minus one on each axis.
            return new PointDRange(transformation.A13, transformation.A23, transformation.A11 + transformation.A13 - 1,
                transformation.A22 + transformation.A23 - 1);
        }
    }
}
