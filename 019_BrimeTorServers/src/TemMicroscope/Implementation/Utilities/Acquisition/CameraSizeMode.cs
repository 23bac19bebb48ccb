/*
 * Describes one square binning and readout area combination, together with the image size in
 * pixels that it yields.
 */
using System.Drawing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using Rendario.Applications.Common.Omp.Interface.Types;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition
{
    public class CameraSizeMode
    {
        public Point Binning { get; }
        public CameraReadoutArea CameraReadoutArea { get; }
        public int Size { get; }

        public CameraSizeMode(int binning, CameraReadoutArea fixedReadoutArea, int maxReadoutAreaSize)
        {
            Binning = new Point(binning, binning);
            CameraReadoutArea = fixedReadoutArea;
            // Each division truncates: a maximum size of 4096, a fraction of 2 and binning 2 give
            // 4096 / 2 / 2 = 1024.
            Size = maxReadoutAreaSize / PhysicalConverter.ToFraction(fixedReadoutArea) / binning;
        }
    }
}
