/*
 * Turns a spectrum paired with quantified metadata into an AdornedSpectrum made of raw bytes, an
 * encoding value and converted metadata. The two overloads, one for an imaging Spectrum and one
 * for an EelsSpectrum, follow the same steps. Each reads the payload bytes through the spectrum
 * reader, builds metadata through the metadata factory with a null second argument, maps the
 * source encoding with EnumConverter, and then constructs the result. A start entry and an end
 * entry go to the performance logger around those three steps.
 */
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Serialization;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Logging;
using BrimeTor.Servers.Implementation.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using AdornedSpectrum = BrimeTor.Libraries.TemMicroscope.Structures.AdornedSpectrum;

namespace BrimeTor.Servers.Implementation.Analysis
{
    /// <summary>
    /// Creates adorned spectra.
    /// </summary>
    public class AdornedSpectrumFactory : IAdornedSpectrumFactory
    {
        private readonly ISpectrumReader spectrumReader;
        private readonly IMetadataFactory metadataFactory;
        private readonly IPerformanceLogger performanceLogger;

        /// <summary>
        /// Construct AdornedSpectrumFactory.
        /// </summary>
        public AdornedSpectrumFactory(ISpectrumReader spectrumReader, IMetadataFactory metadataFactory, IPerformanceLogger performanceLogger)
        {
            // No argument is checked here, so each dependency is first dereferenced inside a
            // CreateAdornedSpectrum call.
            this.spectrumReader = spectrumReader;
            this.metadataFactory = metadataFactory;
            this.performanceLogger = performanceLogger;
        }

        /// <inheritdoc/>
        public AdornedSpectrum CreateAdornedSpectrum(DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, IMetadataQuantified> spectrum)
        {
            performanceLogger.LogTime("Spectrum conversion started");

            byte[] data = spectrumReader.GetBytes(spectrum.Data);
            var metadata = metadataFactory.CreateMetadata(spectrum.Metadata, null);
            // The imaging overload maps its encoding with FromImagingSpectrumEncoding, while the
            // EELS overload below uses FromDataTransportEncoding instead.
            var encoding = EnumConverter.FromImagingSpectrumEncoding(spectrum.Data.Encoding);

            // The end entry is logged before the AdornedSpectrum is constructed, so construction
            // time falls outside the logged interval.
            performanceLogger.LogTime("Spectrum conversion ended");
            
            return new AdornedSpectrum(data, encoding, metadata);
        }

        /// <inheritdoc/>
        public AdornedSpectrum CreateAdornedSpectrum(DataWithMetadata<EelsSpectrum, IMetadataQuantified> eelsSpectrum)
        {
            performanceLogger.LogTime("Spectrum conversion started");

            // Same order as the imaging overload: bytes first, then metadata, then encoding.
            byte[] data = spectrumReader.GetBytes(eelsSpectrum.Data);
            var metadata = metadataFactory.CreateMetadata(eelsSpectrum.Metadata, null);
            var encoding = EnumConverter.FromDataTransportEncoding(eelsSpectrum.Data.Encoding);

            performanceLogger.LogTime("Spectrum conversion ended");

            return new AdornedSpectrum(data, encoding, metadata);
        }
    }
}
