/*
 * Corrects scan drift frame by frame. For a given frame it reads the shift measured on the
 * detector context's output, applies that shift to the scan task's current transformation through
 * the drift calculator, and writes the result back to the scan task. The shift measure filter is
 * created once in the constructor, connected to the detector output, and owned by this object
 * until Dispose. Compensate needs the filter to have a result for the requested frame; a missing
 * result surfaces as InvalidOperationException.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using BrimeTor.Common.CSharp;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.Pipeline;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging.gen.Pipeline;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation
{
    public class DriftCompensator : IDriftCompensator
    {
        private readonly Size resolution;
        private readonly IDriftCalculator driftCalculator;
        /// <summary>
        /// Owned by this object and disposed in Dispose.
        /// </summary>
        private readonly IDisposable<IShiftMeasureFilter> shiftMeasureFilter;

        public DriftCompensator(IStemDetectorContext stemDetectorContext, Size resolution, IFilterFactory filterFactory,
            IDriftCalculator driftCalculator)
        {
            this.resolution = resolution;
            this.driftCalculator = driftCalculator;

            shiftMeasureFilter = filterFactory.CreateShiftMeasureFilter(stemDetectorContext.Output);
        }

        private static ILogger Logger => Logging.Loggers[LogDomain.SpectralScan];

        public void Dispose()
        {
            shiftMeasureFilter.Dispose();
        }

        public void Compensate(IScanTask scanTask, int frameIndex)
        {
            var shift = GetShift(frameIndex);

            // The transformation is read fresh on each call, so the shift is applied on top of
            // whatever the scan task currently uses.
            var transformation =
                new TransformationMatrix2D((Rendario.Common.gen.ITransformationMatrix2D)scanTask.GetScanTransformation());
            transformation = TryApplyShift(transformation, shift);

            // A null here means the calculator rejected the shift as out of range; the scan
            // transformation is then left unchanged and scanning goes on.
            if (transformation != null)
            {
                scanTask.SetScanTransformation(transformation.ToCom());
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the calculator raises ArgumentOutOfRangeException,
        /// logging a warning; any other exception passes through.
        /// </summary>
        private TransformationMatrix2D TryApplyShift(TransformationMatrix2D transformation, ShiftResult shiftResult)
        {
            TransformationMatrix2D transformationMatrix2D = null;
            try
            {
                transformationMatrix2D = driftCalculator.ApplyShift(transformation, shiftResult, resolution);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                Logger.LogWarning($"Drift compensation out of range. Exception message: {exception.Message}");
            }

            return transformationMatrix2D;
        }

        private ShiftResult GetShift(int frameIndex)
        {
            try
            {
                var shiftMeasurer = (IShiftMeasurer)shiftMeasureFilter.Instance;

                var shift = new ShiftResult(shiftMeasurer.GetShiftResult(frameIndex));

                Logger.LogNotification($"Shift result: dx = {shift.Dx}, dy = {shift.Dy}, " +
                                       $"confidence = {shift.Confidence}.");

                return shift;
            }
            catch (COMException)
            {
                // A COM failure while reading the result is treated as no measurement for this
                // frame and rethrown as InvalidOperationException, which makes the synchronized
                // scan loops abort the scan and rethrow.
                throw new InvalidOperationException("No shift measurement result available.");
            }
        }
    }
}
