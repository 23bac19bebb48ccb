/*
 * Fills in or overwrites fields on a quantified metadata object from live microscope state just
 * before it is serialized. CompleteMetadata runs four steps in a fixed order: core identity (a new
 * GUID, product name and version), optics (beam current if supported, plus beam and image shift),
 * stage (holder type and optional tilt clean-up), and an optional STEM segment custom property.
 * Options may be null, in which case defaults apply. If the stage step throws, the segment step is
 * skipped, but the core and optics values have already been written.
 */
using System;
using System.Linq;

using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.TemCommon.Tools;
using BrimeTor.Upc.Interfaces;

using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.Quantities;
using Rendario.SharedObjects;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging
{
  public class MetadataInjector : IMetadataInjector
  {
    private readonly IDeflectors deflectors;
    private readonly ISource source;
    private readonly IStage stage;

    private const string StemSegmentCustomPropertyName = "StemSegment";
    /// <summary>
    /// Matches the custom property collection with an empty scope; it is used both to test whether
    /// that collection exists and to fetch it.
    /// </summary>
    private readonly Func<CustomPropertyCollection, bool> emptyScopeSelector = (customPropertyCollection) => customPropertyCollection.Scope == string.Empty;

    public MetadataInjector(IDeflectors deflectors, ISource source, IStage stage)
    {
      this.deflectors = deflectors;
      this.source = source;
      this.stage = stage;
    }

    public void CompleteMetadata(IMetadataQuantified metadataQuantified, MetadataInjectorOptions options = null)
    {
      InjectCoreMetadata(metadataQuantified);

      InjectOpticsMetadata(metadataQuantified);

      // Null options or a null FixStageTiltValues fall back to the default of true, so the tilt
      // clean-up runs unless it is explicitly turned off.
      InjectStageMetadata(metadataQuantified, options?.FixStageTiltValues ?? MetadataInjectorOptions.FixStageTiltValuesDefault);

      InjectStemSegmentMetadata(metadataQuantified, options?.StemSegmentName);
    }

    private void InjectCoreMetadata(IMetadataQuantified metadataQuantified)
    {
      if (metadataQuantified.Core == null)
      {
        metadataQuantified.Core = new CoreQuantified();
      }

      // Each call assigns a fresh GUID, so completing the same metadata twice gives it a new
      // identity.
      metadataQuantified.Core.Guid = Guid.NewGuid();
      metadataQuantified.Core.ApplicationSoftware = EnvironmentHelper.ProductNameFull;
      metadataQuantified.Core.ApplicationSoftwareVersion = EnvironmentHelper.ApplicationVersion;
    }

    private void InjectOpticsMetadata(IMetadataQuantified metadataQuantified)
    {
      // Beam current is written only for a field emission source that supports it; otherwise any
      // existing value is kept. Unlike Core, Optics is not created here and must already be
      // non-null.
      if (source.FieldEmissionSource != null && source.FieldEmissionSource.IsBeamCurrentSupported)
      {
        metadataQuantified.Optics.BeamCurrent = new Current(source.FieldEmissionSource.BeamCurrent);
      }

      metadataQuantified.Optics.BeamShift = deflectors.BeamShift.ToPointOfLengths();
      metadataQuantified.Optics.ImageShift = deflectors.ImageShift.ToPointOfLengths();
    }

    private void InjectStageMetadata(IMetadataQuantified metadataQuantified, bool fixTiltPositionValues)
    {
      // Only a manual holder loader in select holder state blocks this step; in that state there
      // is no settled holder to record.
      if (stage.SpecimenHolderLoading is IManualSpecimenHolderLoading holderLoading && holderLoading.InSelectHolderState)
      {
        throw new InvalidOperationException("Metadata couldn't be updated, stage is in select holder state.");
      }

      var holder = stage.SpecimenHolderLoading.SelectedSpecimenHolder;

      metadataQuantified.StageSettings.HolderType = holder.Type.ToString();

      if (fixTiltPositionValues)
      {
        FixTiltPositionValues(metadataQuantified, holder);
      }
    }

    private static void FixTiltPositionValues(IMetadataQuantified metadataQuantified, ISpecimenHolder holder)
    {
      // Rotation is always cleared. Beta tilt is cleared for every holder except the double-tilt
      // XY holder, and the edited position is written back at the end.
      var stagePosition = metadataQuantified.StageSettings.StagePosition;

      stagePosition.Rotation = null;

      if (stagePosition.Tilt.HasValue && holder.Type != Holder.HolderDoubleTiltXY)
      {
        // Tilt is a nullable struct, so the edited copy must be assigned back for the change to
        // take effect.
        var tilt = stagePosition.Tilt.Value;

        tilt.Beta = null;

        stagePosition.Tilt = tilt;
      }

      metadataQuantified.StageSettings.StagePosition = stagePosition;
    }

    private void InjectStemSegmentMetadata(IMetadataQuantified metadataQuantified, string stemSegmentName)
    {
      // A null, empty or whitespace name adds nothing.
      if (string.IsNullOrWhiteSpace(stemSegmentName))
      {
        return;
      }

      if (metadataQuantified.CustomProperties == null)
        metadataQuantified.CustomProperties = new CustomPropertyCollectionCollection();

      // The unscoped collection is created when missing. Single throws if there is more than one,
      // and each call appends a new StemSegment entry without checking for an existing one.
      if (!metadataQuantified.CustomProperties.Any(emptyScopeSelector))
      {
        metadataQuantified.CustomProperties.Add(new CustomPropertyCollection(string.Empty));
      }

      metadataQuantified.CustomProperties.Single(emptyScopeSelector).CustomProperties.Add(new CustomProperty(StemSegmentCustomPropertyName, stemSegmentName));
    }
  }
}
