/*
 * Builds quantified metadata for one detector. The current system state is converted through the
 * metadata converter, and each dynamic value is then appended to the result as a custom property.
 * Conversion happens first, so the dynamic values are added to the already converted state.
 */
using BrimeTor.Libraries.Spectroscopy.Extensions;
using BrimeTor.TemCommon.Extensions;
using BrimeTor.Upc.Interface;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport
{
    /// <summary>
    /// Metadata collector.
    /// </summary>
    public class MetadataCollector : IMetadataCollector
    {
        private readonly IMetadataConverter metadataConverter;
        private readonly ISystemState systemState;

        /// <summary>
        /// Constructor MetadataCollector.
        /// </summary>
        /// <param name="metadataConverter">Metadata converter.</param>
        /// <param name="systemState">System state.</param>
        public MetadataCollector(IMetadataConverter metadataConverter, ISystemState systemState)
        {
            this.metadataConverter = metadataConverter;
            this.systemState = systemState;
        }

        /// <inheritdoc/>
        public IMetadataQuantified CollectMetadata(DynamicMetadata dynamicMetadata, string detectorName)
        {
            // System state is fetched on every call, so each result is built from the state at the
            // moment of collection.
            var metadataQuantified = metadataConverter.ConvertMetadata(systemState.GetSystemState());
            InjectDynamicMetadata(metadataQuantified, dynamicMetadata, detectorName);
            return metadataQuantified;
        }

        private static void InjectDynamicMetadata(IMetadataQuantified metadataQuantified, DynamicMetadata dynamicMetadataToInject, string detectorName)
        {
            var customPropertyCollection = metadataQuantified.GetOrCreateCustomPropertiesCollection();
            foreach (var dynamicValue in dynamicMetadataToInject.Metadata)
            {
                // Names are prefixed with the detector, e.g. detector "Cam" and value
                // SpectrumIndex give "Detectors[Cam].SpectrumIndex". The value stays a string and
                // its type goes through ToRawDataType, which throws for unsupported types.
                customPropertyCollection.CustomProperties.Add(new CustomProperty($"Detectors[{detectorName}].{dynamicValue.Name}", dynamicValue.Value, dynamicValue.Type.ToRawDataType()));
            }
        }
    }
}
