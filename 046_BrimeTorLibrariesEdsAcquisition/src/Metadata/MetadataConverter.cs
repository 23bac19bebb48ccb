/*
 * Converts raw metadata into quantified metadata in three steps. First, invalid dark-gain
 * correction types on imaging detectors are rewritten to "not offered". Second, the metadata is
 * converted through the helper-assisted path when the helper's flag allows it, and directly
 * otherwise. Third, the binary result's pixel size is rebuilt with the unit symbol and prefix
 * taken from the raw metadata. The raw metadata is released through the marshal wrapper in a
 * finally block whether conversion succeeds or throws, so the caller must not use it after this
 * call.
 */
using BrimeTor.ComUtilities;
using BrimeTor.ComUtilities.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.MetadataQuantifiedConverters.FromComMetadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;

namespace BrimeTor.Libraries.EdsAcquisition.Metadata
{
    public class MetadataConverter : IMetadataConverter
    {
        private readonly IMetadataConverterHelper ompMetadataConverterHelper;
        private readonly IMarshalWrapper marshalWrapper;
        private const string DefaultPixelSizeUnit = "m";
        /// <summary>
        /// Prefix power used when the raw data gives none or gives zero.
        /// </summary>
        private const int DefaultPixelSizeUnitPrefix = 1;

        public MetadataConverter(IMetadataConverterHelper ompMetadataConverterHelper, IMarshalWrapper marshalWrapper)
        {
            this.ompMetadataConverterHelper = ompMetadataConverterHelper;
            this.marshalWrapper = marshalWrapper;
        }

        public IMetadataQuantified ConvertMetadata(IMetadata metadata)
        {
            try
            {
                // Runs before either conversion path, so both paths see the corrected detector
                // type.
                FixInvalidDarkGainCorrections(metadata);

                // The helper path returns null when its flag is off, and the plain converter is
                // then used instead.
                MetadataQuantified metadataQuantified = ConvertMetadataOmp(metadata) 
                                                     ?? FromComMetadataToMetadataQuantifiedConverter.ToMetadataQuantified(metadata);

                // Replaces whatever pixel size the conversion produced with one whose units come
                // from the raw data.
                FixPixelSizeUnit(metadataQuantified, metadata);

                return metadataQuantified;
            }
            finally
            {
                metadata.ReleaseComInstance(marshalWrapper);
            }
        }

        private MetadataQuantified ConvertMetadataOmp(IMetadata metadata)
        {
            if(!ompMetadataConverterHelper.ConvertMetadata)
            {
                return null;
            }

            // Order matters here: parameters are added to the raw metadata before conversion, and
            // missing ones are added to the quantified result after it.
            ompMetadataConverterHelper.AddParametersBeforeMetadataConversion(metadata);
            var metadataQuantified = FromComMetadataToMetadataQuantifiedConverter.ToMetadataQuantified(metadata);
            ompMetadataConverterHelper.AddMissingParameters(metadataQuantified);

            return metadataQuantified;
        }

        private void FixInvalidDarkGainCorrections(IMetadata metadata)
        {
            foreach(var detector in metadata.Detectors)
            {
                if(detector is IImagingDetector imagingDetector)
                {
                    if(imagingDetector.DarkGainCorrectionType == ImagingDetector_DarkGainCorrectionType.KDarkGainCorrectionInvalid)
                    {
                        imagingDetector.DarkGainCorrectionType = ImagingDetector_DarkGainCorrectionType.KDarkGainCorrectionNotOffered;
                    }
                }
            }
        }

        private void FixPixelSizeUnit(MetadataQuantified metadataQuantified, IMetadata metadata)
        {
            var pixelSizeX = metadata.BinaryResult?.PixelSize?.Value?.width;
            var pixelSizeY = metadata.BinaryResult?.PixelSize?.Value?.height;
            // Unless both dimensions are present, nothing changes and the converted pixel size
            // stands.
            if (!pixelSizeX.HasValue || !pixelSizeY.HasValue)
            {
                return;
            }

            var unitX = CreatePixelSizeUnit(metadata.BinaryResult?.PixelUnitX?.Value, metadata.BinaryResult?.PixelUnitXPrefixPower?.Value);
            var unitY = CreatePixelSizeUnit(metadata.BinaryResult?.PixelUnitY?.Value, metadata.BinaryResult?.PixelUnitYPrefixPower?.Value);

            metadataQuantified.BinaryResult.PixelSize = new Point<Quantity>(new Quantity(pixelSizeX.Value, unitX), new Quantity(pixelSizeY.Value, unitY));
        }

        private Unit CreatePixelSizeUnit(string parsedSymbol, int? parsedPrefix)
        {
            var symbol = parsedSymbol ?? DefaultPixelSizeUnit;
            var prefix = parsedPrefix ?? DefaultPixelSizeUnitPrefix;
            // A zero prefix counts as missing, so a null symbol with prefix 0 gives unit "m" with
            // prefix 1.
            prefix = (prefix == 0) ? DefaultPixelSizeUnitPrefix : prefix;

            return new Unit(symbol, prefix);
        }
    }
}
