using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Transport.NET;

namespace BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport
{
    public interface IEelsMetadataReader
    {
        /// <summary>
        /// Bin type of the spectrum in a buffer slot.
        /// </summary>
        EelsEncoding GetEncoding(NamedProperty namedProperty);

        /// <summary>
        /// The dynamic metadata values of a buffer slot.
        /// </summary>
        DynamicMetadata GetDynamicMetadata(IndexedProperty indexedProperty, BufferReader2 bufferReader);
    }

    public interface IMetadataCollector
    {
        /// <summary>
        /// Metadata of the system state with the dynamic metadata of the detector added.
        /// </summary>
        IMetadataQuantified CollectMetadata(DynamicMetadata dynamicMetadata, string detectorName);
    }
}
