using System.Linq;
using BrimeTor.ComUtilities;
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Libraries.Spectroscopy.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Metadata.MetadataQuantifiedConverters.FromComMetadata;
using Rendario.Common.Quantities;

namespace BrimeTor.Libraries.Spectroscopy.Metadata
{
    /// <inheritdoc/>
    public class MetadataConverter : IMetadataConverter
    {
        private readonly IMetadataConverterHelper ompMetadataConverterHelper;
        private readonly IComReleaser comReleaser;

        private const string DefaultPixelSizeUnit = "m";
        private const int DefaultPixelSizeUnitPrefix = 1; // One is not a valid dimensional exponent, so it is not recognized and defaults to zero.

        /// <summary>
        /// Constructor MetadataConverter.
        /// </summary>
        /// <param name="ompMetadataConverterHelper">ompMetadataConverterHelper.</param>
        /// <param name="comReleaser">comReleaser.</param>
        public MetadataConverter(IMetadataConverterHelper ompMetadataConverterHelper, IComReleaser comReleaser)
        {
            this.ompMetadataConverterHelper = ompMetadataConverterHelper;
            this.comReleaser = comReleaser;
        }

        /// <inheritdoc/>
        public IMetadataQuantified ConvertMetadata(IMetadata metadata)
        {
            try
            {
                FixInvalidDarkGainCorrections(metadata);
                // OMP conversion runs first; a null result means OMP is off, and only then is the
                // metadata converted directly.
                var metadataQuantified = ConvertMetadataOmp(metadata) ?? metadata.ToMetadataQuantified();
                // Runs after conversion so the pixel size written here replaces whatever the
                // conversion produced.
                FixPixelSizeUnit(metadataQuantified, metadata);
                return metadataQuantified;
            }
            finally
            {
                // The COM metadata is released even when conversion throws, so callers must not
                // use it after this call.
                metadata.ReleaseComInstance(comReleaser);
            }
        }

        /// <summary>
        /// Returns null when OMP conversion is off, which the caller reads as "use the plain
        /// conversion".
        /// </summary>
        private MetadataQuantified ConvertMetadataOmp(IMetadata metadata)
        {
            // Delegate the metadata conversion to OMP if the OMP Engine Redirector is on.
            if (ompMetadataConverterHelper.ConvertMetadata)
            {
                // Parameters are added to the COM metadata before conversion so that the
                // conversion picks them up; missing ones are added to the converted result
                // afterwards.
                ompMetadataConverterHelper.AddParametersBeforeMetadataConversion(metadata);
                var metadataQuantified = metadata.ToMetadataQuantified();
                ompMetadataConverterHelper.AddMissingParameters(metadataQuantified);
                return metadataQuantified;
            }
            return null;
        }

        /// <summary>
        /// UPC has bug where sometimes value is None which is not supported in imaging, so we replace it with Dark.
        /// </summary>
        /// <param name="metadata">Metadata.</param>
        private void FixInvalidDarkGainCorrections(IMetadata metadata)
        {
            // Changes the caller's metadata in place; only imaging detectors are touched.
            foreach (var detector in metadata.Detectors.OfType<IImagingDetector>())
            {
                if (detector.DarkGainCorrectionType == ImagingDetector_DarkGainCorrectionType.ImagingDetector_DarkGainCorrectionType_None)
                {
                    detector.DarkGainCorrectionType = ImagingDetector_DarkGainCorrectionType.ImagingDetector_DarkGainCorrectionType_Dark;
                }
            }
        }

        private void FixPixelSizeUnit(MetadataQuantified metadataQuantified, IMetadata metadata)
        {
            var parsedWidth = metadata.BinaryResult?.PixelSize?.Value?.width;
            var parsedHeight = metadata.BinaryResult?.PixelSize?.Value?.height;

            // There are two types of modes, Single Tilt and Dual Stage. Pixel size of (-1, -1) means that this value is irrelevant.
            if (parsedWidth == null || parsedHeight == null || parsedWidth == -1 || parsedHeight == -1)
            {
                return;
            }

            var unitX = CreatePixelSizeUnit(metadata.BinaryResult?.PixelUnitX?.Value, metadata.BinaryResult?.PixelUnitXPrefixPower?.Value);
            var unitY = CreatePixelSizeUnit(metadata.BinaryResult?.PixelUnitY?.Value, metadata.BinaryResult?.PixelUnitYPrefixPower?.Value);
            // Width and height take their units separately, so X and Y may differ in symbol or
            // prefix.
            metadataQuantified.BinaryResult.PixelSize = new Point<Quantity>(new Quantity(parsedWidth.Value, unitX), new Quantity(parsedHeight.Value, unitY));
        }

        private Unit CreatePixelSizeUnit(string parsedSymbol, int? parsedPrefix)
        {
            // A missing symbol falls back to metres.
            var symbol = parsedSymbol ?? DefaultPixelSizeUnit;
            var prefix = parsedPrefix ?? DefaultPixelSizeUnitPrefix;
            // A prefix power of 0 is replaced by the default as well, so a null prefix and a zero
            // prefix give the same unit.
            prefix = prefix == 0 ? DefaultPixelSizeUnitPrefix : prefix;
            return new Unit(symbol, prefix);
        }
    }
}
