/*
 * Abstracts building a raster scan task; the objects it creates are pushed onto the caller's
 * disposable stack.
 */
using System.Drawing;
using BrimeTor.ComUtilities;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging.gen.Scanning;

namespace BrimeTor.Libraries.EdsAcquisition.Scan
{
    public interface IScanTaskFactory
    {
        IScanTask CreateRasterScanTask(int size, RectangleF? rectangleScanArea, double dwellTime, int numberOfFrames, IDisposableStack disposableStack);
    }
}
