using BrimeTor.Libraries.Spectroscopy.Serialization;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.TemCommon.Tools;
using Rendario.EmdFileStorageNet;

namespace BrimeTor.Servers.Implementation.Files.Emd
{
    /// <summary>
    /// Factory class for <see cref="IEmdFile"/>.
    /// </summary>
    public class EmdFileFactory : IEmdFileFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmdFileFactory"/> class.
        /// </summary>
        /// <param name="spectrumReader">Byte reader for spectra.</param>
        /// <param name="scanningSegmentIndexConverter">
        /// File's scanning multi-segment detector's index converter.
        /// </param>
        public EmdFileFactory(
            ISpectrumReader spectrumReader,
            IScanningSegmentIndexConverter scanningSegmentIndexConverter)
        {
            this.spectrumReader = spectrumReader;
            this.scanningSegmentIndexConverter = scanningSegmentIndexConverter;
        }

        /// <summary>
        ///     Creates a new <see cref="IEmdFile"/> instance for the given file path.
        /// </summary>
        public IEmdFile CreateEmdFile(string filePath)
        {
            // Product name and version are stamped into the file.
            var emdFile = new EmdFileNet(
                filePath,
                EnvironmentHelper.ProductNameFull,
                EnvironmentHelper.ApplicationVersion);

            // The factory only wires dependencies; the caller owns and disposes the returned file.
            return new EmdFile(emdFile, spectrumReader, scanningSegmentIndexConverter);
        }

        private readonly ISpectrumReader spectrumReader;
        private readonly IScanningSegmentIndexConverter scanningSegmentIndexConverter;
    }
}
