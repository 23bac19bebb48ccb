/*
 * Tests that collecting metadata for a named detector writes each dynamic value into the converted
 * metadata as a custom property with a detector prefix. The converter is stubbed to return one
 * prepared MetadataQuantified for any input, so the test can inspect that same object after
 * CollectMetadata returns. The system state is a bare substitute.
 */
using NSubstitute;
using NUnit.Framework;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Upc.Interface;
using Rendario.Common.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.gen.Metadata;
using System.Linq;

namespace BrimeTor.Libraries.Spectroscopy.Tests.Metadata.DataTransport
{
    [TestFixture]
    public class MetadataCollectorTests
    {
        private IMetadataConverter metadataConverter;
        private ISystemState systemState;
        private MetadataCollector metadataCollector;

        [SetUp]
        public void SetUp()
        {
            metadataConverter = Substitute.For<IMetadataConverter>();
            systemState = Substitute.For<ISystemState>();
            metadataCollector = new MetadataCollector(metadataConverter, systemState);
        }

        [Test]
        public void CollectMetadata_InjectsDynamicMetadataWithPrefix()
        {
            var dynamicMetadata = new DynamicMetadata(
                new[] { new DynamicValue("Value", "1") });

            var metadata = new MetadataQuantified();
            // Returning a known instance lets the assertions read what the collector wrote into
            // the converter's result.
            metadataConverter.ConvertMetadata(Arg.Any<IMetadata>())
                .Returns(metadata);

            metadataCollector.CollectMetadata(dynamicMetadata, "Detector");

            // Exactly one custom property collection is expected, so the single value must not be
            // spread over several scopes.
            Assert.AreEqual(1, metadata.CustomProperties.Count);

            // The property is expected in the collection whose Scope is the empty string.
            var customPropertyCollection = metadata.CustomProperties.FirstOrDefault(c => c.Scope == "");
            Assert.IsNotNull(customPropertyCollection);

            // Worked example: value name "Value" and detector name "Detector" give
            // "Detectors[Detector].Value", and the value "1" is kept unchanged.
            var customProperty = customPropertyCollection.CustomProperties.FirstOrDefault(p => p.Name == "Detectors[Detector].Value");
            Assert.IsNotNull(customProperty);
            Assert.AreEqual("1", customProperty.Value);
        }
    }
}
