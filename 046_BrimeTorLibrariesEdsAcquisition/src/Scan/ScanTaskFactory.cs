/*
 * Builds a scan task from the instrument's scan engine in three steps. It gives the task a square
 * raster pattern with the requested dwell time and an optional sub-area, then sets the end
 * position to the requested number of pattern repeats. Every object created along the way,
 * including the task itself, is pushed onto the caller's disposable stack. The caller therefore
 * owns them all and must keep the stack alive while the task is in use.
 */
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen;
using Rendario.Imaging.gen.Scanning;

namespace BrimeTor.Libraries.EdsAcquisition.Scan
{
    public class ScanTaskFactory : IScanTaskFactory
    {
        private readonly IScanWrapper scanWrapper;

        public ScanTaskFactory(IScanWrapper scanWrapper)
        {
            this.scanWrapper = scanWrapper;
        }

        public IScanTask CreateRasterScanTask(int size, System.Drawing.RectangleF? rectangleScanArea, double dwellTime, int numberOfFrames, IDisposableStack disposableStack)
        {
            IScanTask scanTask = scanWrapper.Scan.CreateTask();
            // Pushed right away so the task is tracked even if configuring the pattern or position
            // throws.
            disposableStack.Push(scanTask);

            SetRasterPattern(scanTask, size, rectangleScanArea, dwellTime, disposableStack);

            SetScanPosition(scanTask, numberOfFrames, disposableStack);

            return scanTask;
        }

        private void SetRasterPattern(IScanTask scanTask, int size,
                                      System.Drawing.RectangleF? rectangleScanArea, double dwellTime,
                                      IDisposableStack disposableStack)
        {
            // Width and height are both set from size, so the raster is always square.
            var size2DInt = new Size2DIntClass()
            {
                width = size,
                height = size
            };
            disposableStack.Push(size2DInt);

            var patternFactory = new PatternFactoryClass();
            disposableStack.Push(patternFactory);

            var rasterScan = patternFactory.CreateRaster(size2DInt, dwellTime);
            disposableStack.Push(rasterScan);

            // Without a rectangle, no selected area is set on the raster.
            if (rectangleScanArea != null)
            {
                var rectangleFloat = rectangleScanArea.Value.ToRectangleFloat();
                disposableStack.Push(rectangleFloat);
                rasterScan.SelectedArea = rectangleFloat;
            }

            scanTask.SetScanPattern(rasterScan);
        }

        private void SetScanPosition(IScanTask scanTask, int numberOfFrames, IDisposableStack disposableStack)
        {
            // The end position is expressed as a pattern repeat count taken from the frame count.
            var scanPosition = new ScanPositionClass()
            {
                PatternRepeatCycle = (uint)numberOfFrames
            };
            disposableStack.Push(scanPosition);

            scanTask.SetEndPosition(scanPosition);
        }
    }
}
