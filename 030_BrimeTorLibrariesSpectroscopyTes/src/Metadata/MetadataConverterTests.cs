/*
 * Tests that converting metadata releases the incoming COM metadata object exactly once through
 * the injected releaser. The helper is a bare substitute, so converting the substituted metadata
 * may throw. The test swallows ArgumentOutOfRangeException and still checks the release, so the
 * release has to happen even when conversion fails.
 */
using Rendario.Applications.Common.Omp.Interface;
using NSubstitute;
using NSubstitute.ExceptionExtensions;
using NUnit.Framework;
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using System;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Metadata
{
    [TestFixture]
    public class MetadataConverterTests
    {
        private MetadataConverter metadataConverter;
        private IComReleaser comReleaser;

        [SetUp]
        public void SetUp()
        {
            var metadataConverterHelper = Substitute.For<IMetadataConverterHelper>();
            comReleaser = Substitute.For<IComReleaser>();
            metadataConverter = new MetadataConverter(metadataConverterHelper, comReleaser);
        }

        [Test]
        public void ConvertMetadata_ReleasesComInstance()
        {
            var metadataGenV4 = Substitute.For<Rendario.Common.gen.Metadata.IMetadata>();
            try
            {
                metadataConverter.ConvertMetadata(metadataGenV4);
            }
            catch (ArgumentOutOfRangeException) { }

            // Received(1) fails on no release and on more than one release of the same object.
            comReleaser.Received(1).ReleaseComObject(metadataGenV4);
        }
    }
}
