/*
 * Wraps either a regular spectrum or an EELS spectrum, each paired with quantified metadata, into
 * an AdornedSpectrum result.
 */
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Servers.Implementation.Analysis
{
    public interface IAdornedSpectrumFactory
    {
        AdornedSpectrum CreateAdornedSpectrum(DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, IMetadataQuantified> spectrum);

        AdornedSpectrum CreateAdornedSpectrum(DataWithMetadata<EelsSpectrum, IMetadataQuantified> eelsSpectrum);
    }
}
