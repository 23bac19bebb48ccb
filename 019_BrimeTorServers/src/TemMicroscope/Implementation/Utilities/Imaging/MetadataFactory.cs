/*
 * Turns quantified metadata into an XML-backed AdornedImageMetadata, after IMetadataInjector has
 * filled in values from the live microscope state.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Serializers;

using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging
{
  public class MetadataFactory : IMetadataFactory
  {
    private readonly IMetadataInjector metadataInjector;

    public MetadataFactory(IMetadataInjector metadataInjector)
    {
      this.metadataInjector = metadataInjector;
    }

    public AdornedImageMetadata CreateMetadata(IMetadataQuantified metadataQuantified, MetadataInjectorOptions metadataInjectorOptions = null)
    {
      // Null input returns null without running the injector, so the resulting image carries no
      // metadata.
      if (metadataQuantified == null)
      {
        return null;
      }

      // The injector edits the object in place, so it must run before Serialize for the injected
      // values to appear in the XML.
      metadataInjector.CompleteMetadata(metadataQuantified, metadataInjectorOptions);

      string metadataAsXml = metadataQuantified.Serialize();

      return new AdornedImageMetadata(metadataAsXml);
    }
  }
}
