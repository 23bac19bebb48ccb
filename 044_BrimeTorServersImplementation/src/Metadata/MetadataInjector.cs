/*
 * Fills in or corrects a capture's quantified metadata from live microscope state before
 * serialization. CompleteMetadata runs its steps in a fixed order: core identity, then beam
 * current and shifts from the source and deflectors, then holder type and optional tilt cleanup
 * from the stage, then an optional STEM segment property, then optional detector-name conversion.
 * A null options object, or a null flag inside it, falls back to the defaults in
 * MetadataInjectorOptions. Every step writes into the passed object in place.
 */
using BrimeTor.TemCommon.Extensions;
using BrimeTor.TemCommon.Tools;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Upc.Interface;
using Rendario.Applications.Common.Omp.Interface;
using System;
using System.Linq;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;
using Rendario.SharedObjects;
using Guid = System.Guid;


namespace BrimeTor.Servers.Implementation.Metadata
{
    public class MetadataInjector : IMetadataInjector
    {
        private readonly IDeflectors deflectors;
        private readonly ISource source;
        private readonly IStage stage;
        private readonly IDetectorNameConverter detectorNameConverter;

        public MetadataInjector(IDeflectors deflectors, ISource source, IStage stage, IDetectorNameConverter detectorNameConverter)
        {
            this.deflectors = deflectors;
            this.source = source;
            this.stage = stage;
            this.detectorNameConverter = detectorNameConverter;
        }

        public void CompleteMetadata(IMetadataQuantified metadataQuantified, MetadataInjectorOptions options = null)
        {
            // If the stage step throws, the core and optics values have already been written into
            // the object.
            InjectCoreMetadata(metadataQuantified);
            InjectOpticsMetadata(metadataQuantified);
            InjectStageMetadata(metadataQuantified, options?.FixStageTiltValues ?? MetadataInjectorOptions.FixStageTiltValuesDefault);
            InjectStemSegmentMetadata(metadataQuantified, options?.StemSegmentName);

            if (options?.UpdateDetectorIdentifiers ?? MetadataInjectorOptions.UpdateDetectorIdentifiersDefault)
            {
                UpdateDetectorIdentifiers(metadataQuantified);
            }
        }

        private void InjectCoreMetadata(IMetadataQuantified metadataQuantified)
        {
            if (metadataQuantified.Core == null)
            {
                metadataQuantified.Core = new CoreQuantified();
            }

            // A fresh Guid is assigned on every call, so completing the same metadata twice gives
            // it two different identities.
            metadataQuantified.Core.Guid = Guid.NewGuid();
            metadataQuantified.Core.ApplicationSoftware = EnvironmentHelper.ProductNameFull;
            metadataQuantified.Core.ApplicationSoftwareVersion = EnvironmentHelper.ApplicationVersion;
        }

        private void InjectOpticsMetadata(IMetadataQuantified metadataQuantified)
        {
            var fieldEmissionSource = source.FieldEmissionSource;
            // Beam current is written only when a field emission source exists and supports it;
            // otherwise any existing BeamCurrent value is kept. The beam and image shifts below
            // are always overwritten.
            if (fieldEmissionSource != null && fieldEmissionSource.IsBeamCurrentSupported)
            {
                metadataQuantified.Optics.BeamCurrent = new Current(source.FieldEmissionSource.BeamCurrent);
            }
            metadataQuantified.Optics.BeamShift = PhysicalConverter.ToPointOfLengths(deflectors.BeamShift);
            metadataQuantified.Optics.ImageShift = PhysicalConverter.ToPointOfLengths(deflectors.ImageShift);
        }

        private void InjectStageMetadata(IMetadataQuantified metadataQuantified, bool fixTiltPositionValues)
        {
            // Only a manual holder loader in select-holder state is rejected. Any other loader
            // goes on to read SelectedSpecimenHolder.
            if (stage.SpecimenHolderLoading is IManualSpecimenHolderLoading manualHolderLoading && manualHolderLoading.InSelectHolderState)
            {
                throw new InvalidOperationException("Metadata couldn't be updated, stage is in select holder state.");
            }

            var currentHolder = stage.SpecimenHolderLoading.SelectedSpecimenHolder;
            metadataQuantified.StageSettings.HolderType = currentHolder.Type.ToString();

            if (fixTiltPositionValues)
            {
                FixTiltPositionValues(metadataQuantified, currentHolder);
            }
        }

        /// <summary>
        /// Always clears Rotation. It clears Tilt.Beta unless the holder is DoubleTilt, keeping the
        /// other tilt values. For example, a single-tilt holder keeps its tilt but loses Beta,
        /// while a double-tilt holder keeps Beta.
        /// </summary>
        private static void FixTiltPositionValues(IMetadataQuantified metadataQuantified, ISpecimenHolder holder)
        {
            var stagePosition = metadataQuantified.StageSettings.StagePosition;
            stagePosition.Rotation = null;

            if (stagePosition.Tilt.HasValue && holder.Type != Holder.DoubleTilt)
            {
                var tilt = stagePosition.Tilt.Value;
                tilt.Beta = null;
                // Tilt is a Nullable of a value type, so Beta is changed on a copy, and the copy
                // must be assigned back for the change to stick.
                stagePosition.Tilt = tilt;
            }

            metadataQuantified.StageSettings.StagePosition = stagePosition;
        }

        private static void InjectStemSegmentMetadata(IMetadataQuantified metadataQuantified, string stemSegmentName)
        {
            // A null, empty or whitespace-only name adds nothing. Each call with a name adds
            // another StemSegment entry, because Add here does not check for an existing one. The
            // collection is created if the metadata has none.
            if (!string.IsNullOrWhiteSpace(stemSegmentName))
            {
                var customPropertiesCollection = metadataQuantified.GetOrCreateCustomPropertiesCollection();
                customPropertiesCollection.CustomProperties.Add(new CustomProperty("StemSegment", stemSegmentName));
            }
        }

        /// <summary>
        /// Custom property names go through text conversion, and each element is written back by
        /// index, which is required if CustomProperty is a value type. A missing collection is
        /// skipped. Only detectors of type ImagingDetectorQuantified get their names converted;
        /// other detector entries are left as they are.
        /// </summary>
        private void UpdateDetectorIdentifiers(IMetadataQuantified metadataQuantified)
        {
            var customProperties = metadataQuantified.GetCustomPropertiesCollection();
            if (customProperties != null)
            {
                for (int i = 0; i < customProperties.CustomProperties.Count; i++)
                {
                    var customProperty = customProperties.CustomProperties[i];
                    customProperty.Name = detectorNameConverter.ConvertCameraNameInText(customProperties.CustomProperties[i].Name);
                    customProperties.CustomProperties[i] = customProperty;
                }
            }

            var imagingDetectors = metadataQuantified.Detectors.OfType<ImagingDetectorQuantified>();
            foreach (var detector in imagingDetectors)
            {
                detector.DetectorName = detectorNameConverter.ConvertCameraName(detector.DetectorName);
            }
        }
    }
}
