/*
 * Checks that ConvertMetadata hands the COM metadata object to the marshal wrapper's
 * ReleaseComObject exactly once, using substitutes rebuilt before each test.
 */
using System;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.EdsAcquisition.Metadata;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging.Spectrum;
using NSubstitute;
using NUnit.Framework;
using Rendario.Common.gen.Metadata;

namespace BrimeTor.Libraries.EdsAcquisition.Tests.Metadata
{
  [TestFixture]
  public class MetadataConverterTests
  {
    private MetadataConverter metadataConverter;
    private IMarshalWrapper marshalWrapper;

    [SetUp]
    public void SetUp()
    {
      var metadataConverterHelper = Substitute.For<IMetadataConverterHelper>();
      marshalWrapper = Substitute.For<IMarshalWrapper>();
      metadataConverter = new MetadataConverter(metadataConverterHelper, marshalWrapper);
    }

    [Test]
    public void ConvertMetadata_ReleasesComInstance()
    {
      var cometadata = Substitute.For<IMetadata>();
      
      // Converting an empty substitute may throw ArgumentOutOfRangeException; swallowing it lets
      // the assertion show that the release still happens on that failure path.
      try
      {
        metadataConverter.ConvertMetadata(cometadata);
      }
      catch (ArgumentOutOfRangeException)
      {
      }

      // Received(1) fails on zero releases or on repeated ones.
      marshalWrapper.Received(1).ReleaseComObject(cometadata);
    }
  }
}
