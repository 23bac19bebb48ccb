using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Extensions;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Iom4AcquisitionRCW;
using Rendario.Transport.NET;

namespace BrimeTor.Libraries.Spectroscopy.DataAccess
{
    /// <summary>
    /// Hands out the EELS spectra that the acquisition wrote to its data transport buffer, one per
    /// buffer slot, when the acquisition finishes.
    /// </summary>
    public class EelsSpectrumAccessor : INotifiableDataAccessor
    {
        private readonly IEelsMetadataReader eelsMetadataReader;
        private readonly BufferReader2 bufferReader;

        /// <summary>
        /// Constructor EelsSpectrumAccessor.
        /// </summary>
        /// <param name="acquisitionContext">IOM acquisition that writes the spectra.</param>
        /// <param name="eelsMetadataReader">EELS metadata reader.</param>
        public EelsSpectrumAccessor(object acquisitionContext, IEelsMetadataReader eelsMetadataReader)
        {
            this.eelsMetadataReader = eelsMetadataReader;
            bufferReader = new BufferReader2(acquisitionContext.GetCapability<IDataTransportOutput>().BufferName);
        }

        /// <inheritdoc/>
        public event DataReceivedEventHandler OnDataReceived;

        /// <inheritdoc/>
        public void NotifyAcquisitionFinished()
        {
            // Each slot is owned by the spectrum handed out, which releases it when disposed.
            for (var slot = bufferReader.Read<DefaultData, DefaultMetaData, DefaultTypeInfo>(); slot != null; slot = bufferReader.Read<DefaultData, DefaultMetaData, DefaultTypeInfo>())
            {
                var eelsSpectrum = new EelsSpectrum(slot, eelsMetadataReader.GetEncoding(slot.MetaData.Properties));
                OnDataReceived?.Invoke(new EelsSpectrumAccess(eelsSpectrum, eelsMetadataReader.GetDynamicMetadata(slot.MetaDataValue, bufferReader)));
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
        }
    }
}
