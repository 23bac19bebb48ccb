using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Imaging.gen.Spectrum;

namespace BrimeTor.Libraries.Spectroscopy.Serialization
{
    /// <summary>
    /// Spectra as bytes for the data file.
    /// </summary>
    public interface ISpectrumReader
    {
        byte[] GetBytes(Rendario.Imaging.Spectrum.Spectrum spectrum);

        byte[] GetBytes(ICompressedSpectrumImage spectrumImage);

        byte[] GetBytes(EelsSpectrum eelsSpectrum);
    }
}
