using System;
using System.Drawing;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation
{
    public interface IDriftCompensator : IDisposable
    {
        /// <summary>
        /// Folds the drift measured on the frame into the scan transformation of the task.
        /// </summary>
        void Compensate(IScanTask scanTask, int frameIndex);
    }

    public interface IDriftCompensatorFactory
    {
        IDriftCompensator CreateDriftCompensator(IStemDetectorContext stemDetectorContext, Size resolution);
    }

    public interface IDriftCalculator
    {
        /// <summary>
        /// The transformation corrected by the shift measured on an image of the given resolution.
        /// </summary>
        TransformationMatrix2D ApplyShift(TransformationMatrix2D transformation, ShiftResult shiftResult, Size resolution);
    }
}
