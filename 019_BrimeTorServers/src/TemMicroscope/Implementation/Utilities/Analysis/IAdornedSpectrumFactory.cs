/*
 * Contract for turning a raw Rendario Spectrum and its quantified metadata into one
 * AdornedSpectrum.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging.Spectrum;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis
{
    public interface IAdornedSpectrumFactory
    {
        AdornedSpectrum CreateAdornedSpectrum(Spectrum spectrum, IMetadataQuantified metadataQuantified);
    }
}
