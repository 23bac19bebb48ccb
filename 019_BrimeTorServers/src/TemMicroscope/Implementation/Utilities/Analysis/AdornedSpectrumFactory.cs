/*
 * Turns a spectrum and its quantified metadata into an adorned spectrum. The bin counts are read
 * as unsigned 32-bit values and packed into a byte array. That array is then paired with metadata
 * built by the injected metadata factory. Start and end timing marks are logged around the whole
 * conversion.
 */
using System;
using Rendario.Imaging.Spectrum;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging;
using Rendario.Common.Metadata.Interfaces.Quantified;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.PerformanceLogging;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis
{
    public class AdornedSpectrumFactory : IAdornedSpectrumFactory
    {
        private readonly IMetadataFactory metadataFactory;
        private readonly IPerformanceLogger performanceLogger;

        public AdornedSpectrumFactory(IMetadataFactory metadataFactory, IPerformanceLogger performanceLogger)
        {
            this.metadataFactory = metadataFactory;
            this.performanceLogger = performanceLogger;
        }

        /// <summary>
        /// The end mark is logged after metadata creation, so both the byte packing and the
        /// metadata step fall between the two marks. If any step throws, the end mark is not
        /// logged.
        /// </summary>
        public AdornedSpectrum CreateAdornedSpectrum(Spectrum spectrum, IMetadataQuantified metadataQuantified)
        {
            performanceLogger.LogTime("Spectrum conversion started");
            uint[] spectrumData = GetSpectrumData(spectrum);
            byte[] rawData = ConvertSpectrumDataToRawData(spectrumData);
            AdornedImageMetadata metadata = metadataFactory.CreateMetadata(metadataQuantified);
            performanceLogger.LogTime("Spectrum conversion ended");
            return new AdornedSpectrum(rawData, metadata);
        }

        private uint[] GetSpectrumData(Spectrum spectrum)
        {
            uint[] result = new uint[spectrum.BinCount];
            // The using block disposes the data accessor once every bin has been copied. Indices
            // run from 0 to BinCount - 1.
            using (SpectrumData<uint> access = spectrum.GetDataAccess<uint>())
            {
                for (int i = 0; i < spectrum.BinCount; i++)
                {
                    result[i] = access[i];
                }
            }
            return result;
        }

        private static byte[] ConvertSpectrumDataToRawData(uint[] spectrumData)
        {
            // Each uint takes four bytes, so 3 bins give a 12-byte array. BlockCopy copies raw
            // memory, so the byte order is that of the machine running the code.
            byte[] rawData = new byte[spectrumData.Length * 4];
            //Copy the array values to a byte array
            Buffer.BlockCopy(spectrumData, 0, rawData, 0, rawData.Length);
            return rawData;
        }
    }
}
