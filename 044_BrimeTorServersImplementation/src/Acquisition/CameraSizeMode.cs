/*
 * Describes one candidate readout: the same binning on both axes, a fixed readout area, and the
 * image edge size they yield. Size is the maximum width divided by the area's fraction and then by
 * binning, truncating: 4096, fraction value 2 and binning 4 give 512.
 */
using BrimeTor.Servers.Implementation.Converters;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Omp.Interface.Types;
using System.Drawing;

namespace BrimeTor.Servers.Implementation.Acquisition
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
            Size = maxReadoutAreaSize / fixedReadoutArea.ToFraction() / binning;
        }
    }
}
