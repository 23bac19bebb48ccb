/*
 * Builds scanner tasks and scan parameters for a square raster scan. Both public builders share
 * CreateRasterPattern and CreateScanEndPosition. Every object they create, down to the dimensions
 * and the pattern factory, is pushed onto the caller's IDisposableStack, so the caller owns all of
 * them and releases them together. CreateRasterScanTask always sets an end position, while
 * CreateRasterScanParameters sets one only when a frame count is given.
 */
using BrimeTor.Libraries.Spectroscopy.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen;
using System.Drawing;
using Rendario.Imaging.gen.Scanning;
using BrimeTor.ComUtilities;

namespace BrimeTor.Libraries.Spectroscopy.Scan
{
    public class ScanTaskFactory : IScanTaskFactory
    {
        private readonly IScan scan;

        public ScanTaskFactory(IScan scan)
        {
            this.scan = scan;
        }

        public IScanTask CreateEmptyScanTask()
        {
            return scan.CreateTask();
        }

        public IScanTask CreateRasterScanTask(int size, RectangleF? rectangleScanArea, double dwellTime, int numberOfFrames, bool useSwSynchronization, IDisposableStack disposableStack)
        {
            var scanTask = CreateEmptyScanTask();

            // Pushed before the pattern is built, so the task is already on the stack if a later
            // step throws.
            disposableStack.Push(scanTask);

            scanTask.SetScanPattern(CreateRasterPattern(size, rectangleScanArea, dwellTime, useSwSynchronization, disposableStack));

            scanTask.SetEndPosition(CreateScanEndPosition(numberOfFrames, disposableStack));

            return scanTask;
        }

        public IScanParameters CreateRasterScanParameters(int size, RectangleF? rectangleScanArea, double dwellTime, int? numberOfFrames, bool useSwSynchronization, IDisposableStack disposableStack)
        {
            IScanParameters scanParams = scan.CreateScanParameters();

            disposableStack.Push(scanParams);

            scanParams.SetScanPattern(CreateRasterPattern(size, rectangleScanArea, dwellTime, useSwSynchronization, disposableStack));

            if (numberOfFrames != null)
            {
                scanParams.SetEndPosition(CreateScanEndPosition(numberOfFrames.Value, disposableStack));
            }

            return scanParams;
        }

        private static RasterScan CreateRasterPattern(int size, RectangleF? rectangleScanArea, double dwellTime, bool useSwSynchronization, IDisposableStack disposableStack)
        {
            // Width and height both take size, so the raster is always square; for example, size
            // 256 gives 256 by 256 points.
            Size2DInt dimensions = new Size2DIntClass { width = size, height = size };
            disposableStack.Push(dimensions);

            PatternFactory patternFactory = new PatternFactoryClass();
            disposableStack.Push(patternFactory);
            RasterScan rasterPattern = patternFactory.CreateRaster(dimensions, dwellTime);
            disposableStack.Push(rasterPattern);

            // Software synchronization is set together with SynchronizationSourceType.Source6.
            // Without the flag the pattern keeps whatever synchronization the factory gave it.
            if (useSwSynchronization)
            {
                rasterPattern.ScanSynchronization = ScanSynchronizationType.SWSynchronization;
                rasterPattern.ScanSynchronizationSource = SynchronizationSourceType.Source6;
            }

            // Without a rectangle no selected area is set, and the pattern keeps its default area.
            if (rectangleScanArea != null)
            {
                var selectedArea = rectangleScanArea.Value.ToRectangleFloat();
                disposableStack.Push(selectedArea);
                rasterPattern.SelectedArea = selectedArea;
            }

            return rasterPattern;
        }

        /// <summary>
        /// The frame count becomes the pattern repeat cycle after a cast to uint.
        /// </summary>
        private static ScanPosition CreateScanEndPosition(int numberOfFrames, IDisposableStack disposableStack)
        {
            var endPosition = new ScanPositionClass
            {
                PatternRepeatCycle = (uint)numberOfFrames
            };
            disposableStack.Push(endPosition);

            return endPosition;
        }
    }
}
