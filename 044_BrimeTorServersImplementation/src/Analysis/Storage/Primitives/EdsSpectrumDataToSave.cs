/*
 * Queues one EDS spectrum with its metadata for the EMD file. Save appends it under the given
 * stream type, and Dispose disposes the spectrum wrapper.
 */
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Servers.Implementation.Files.Emd;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging.Spectrum;

namespace BrimeTor.Servers.Implementation.Analysis.Storage.Primitives
{
    internal class EdsSpectrumDataToSave : DataToSave
    {
        /// <summary>
        /// Selects which EDS stream in the file the spectrum is appended to.
        /// </summary>
        private readonly EdsStreamType edsStreamType;
        private readonly DataWithMetadata<Spectrum, IMetadataQuantified> spectrum;

        public EdsSpectrumDataToSave(IEmdFile emdFile, EdsStreamType edsStreamType, DataWithMetadata<Spectrum, IMetadataQuantified> spectrum) : base(emdFile)
        {
            this.edsStreamType = edsStreamType;
            this.spectrum = spectrum;
        }

        public override void Save()
        {
            EmdFile.AppendSpectrum(edsStreamType, spectrum);
        }
        
        public override void Dispose()
        {
            spectrum.Dispose();
        }
    }
}
