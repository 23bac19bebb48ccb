/*
 * Holds the pixel scan rectangle and frame count that spectrum-image storage needs. These are
 * taken straight from the task settings or given directly.
 */
using System.Drawing;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;

namespace BrimeTor.Servers.Implementation.Analysis.Storage
{
    public class SpectrumImageStorageSettings
    {
        /// <summary>
        /// Copies the scan area, already converted to pixels by the task settings, and the frame
        /// count.
        /// </summary>
        public SpectrumImageStorageSettings(SpectrumImageTaskSettings spectrumImageTaskSettings) : this(spectrumImageTaskSettings.GetScanAreaInPixels(), spectrumImageTaskSettings.NumberOfFrames)
        {
        }

        public SpectrumImageStorageSettings(Rectangle scanAreaInPixels, int numberOfFrames)
        {
            ScanAreaInPixels = scanAreaInPixels;
            NumberOfFrames = numberOfFrames;
        }

        public Rectangle ScanAreaInPixels { get; }

        public int NumberOfFrames { get; }
    }
}
