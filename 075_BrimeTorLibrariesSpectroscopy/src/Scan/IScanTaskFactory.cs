using System.Drawing;
using BrimeTor.ComUtilities;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Scan
{
    public interface IScanTaskFactory
    {
        IScanTask CreateEmptyScanTask();

        /// <summary>
        /// Square raster scan task whose objects are owned by disposableStack.
        /// </summary>
        IScanTask CreateRasterScanTask(int size, RectangleF? rectangleScanArea, double dwellTime, int numberOfFrames, bool useSwSynchronization, IDisposableStack disposableStack);

        /// <summary>
        /// Square raster scan parameters; a null frame count sets no end position.
        /// </summary>
        IScanParameters CreateRasterScanParameters(int size, RectangleF? rectangleScanArea, double dwellTime, int? numberOfFrames, bool useSwSynchronization, IDisposableStack disposableStack);
    }
}
