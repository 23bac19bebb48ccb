/*
 * Tests EmdFile against a mocked IEmdFileNet whose GetSiFeatures yields a single mocked
 * ISiFeatureNet. Two tests append a 100×100 single-channel 16-bit unsigned STEM image with HAADF
 * detector metadata. Both check that exactly one colour-mix selection named HighAngleDarkField is
 * added: with no segment list when the metadata has no segment property, and with a
 * positive-polarity segment at index 0 when a "StemSegment" property is present. A third test
 * checks that stream metadata frame counts go up one per append and are kept separately for each
 * stream type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Libraries.Spectroscopy.Serialization;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Tests.Common.Com;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.EmdFileStorageNet;
using Rendario.Imaging.gen;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Files.Emd
{
    [TestFixture]
    public class EmdFileTests : ActivatedComTypesTestBase
    {
        private ISiFeatureNet siFeatureNet;
        private IEmdFileNet emdFileNet;
        private EmdFile emdFile;

        [SetUp]
        public void SetUp()
        {
            // The assertions look at this one feature's ColorMix, so the tests rely on EmdFile
            // reaching the colour mix through the list returned by GetSiFeatures.
            siFeatureNet = Substitute.For<ISiFeatureNet>();
            emdFileNet = Substitute.For<IEmdFileNet>();
            emdFileNet
                .GetSiFeatures()
                .Returns(new List<ISiFeatureNet> { siFeatureNet });

            // The spectrum reader and segment index converter are plain mocks with no configured
            // results.
            emdFile = new EmdFile(emdFileNet, Substitute.For<ISpectrumReader>(), Substitute.For<IScanningSegmentIndexConverter>());
        }

        [Test]
        public void AppendStemImage_WhenMetadataHasNoSegmentInfo_AddsColorMixSelectionWithoutSegments()
        {
            // Arrange
            var metadata = Substitute.For<IMetadataQuantified>();
            // NSubstitute creates the nested BinaryResult mock on its own, so only the detector
            // string needs setting; "HAADF" is expected to become
            // StemDetectorNet.HighAngleDarkField.
            metadata.BinaryResult.Detector.Returns("HAADF");

            var imageDescriptor = new RawImageDescriptorClass
            {
                Width = 100, Channels = 1, Height = 100
            };
            // Bit depth and encoding are set for channel index 0, the only channel since Channels
            // is 1.
            imageDescriptor.set_Bits(0, 16);
            imageDescriptor.set_Encoding(0, RawImageEncoding.REI_UNSIGNED);

            var rawImageMock = Substitute.For<IRawImage>();
            rawImageMock.Descriptor.Returns(imageDescriptor);

            // The assertion below uses Received(1), so appending one image must add exactly one
            // colour-mix selection, not zero and not two.
            var imageWithMetadata = new DataWithMetadata<IRawImage, IMetadataQuantified>(rawImageMock, metadata);

            // Act
            emdFile.AppendStemImage(imageWithMetadata);

            // Assert
            siFeatureNet.ColorMix.Received(1).AddColorMixSelection(Arg.Is<SegmentedStemDetectorNet>(arg =>
                arg.Name == StemDetectorNet.HighAngleDarkField &&
                !arg.Segments.Any()));
        }

        [Test]
        public void AppendStemImage_WhenMetadataHasSegmentInfo_AddsColorMixSelectionWithSegment()
        {
            // Arrange
            var customPropertyCollection = new Rendario.Common.Metadata.CustomPropertyCollection(String.Empty);
            // The "StemSegment" custom property is the segment information; "Segment1" is expected
            // to become index 0 with positive polarity.
            customPropertyCollection.CustomProperties.Add(new Rendario.Common.Metadata.CustomProperty("StemSegment", "Segment1"));

            var metadata = Substitute.For<IMetadataQuantified>();
            metadata.BinaryResult.Detector.Returns("HAADF");
            // The property is reached only through metadata.CustomProperties, which the first test
            // leaves unconfigured; that is the only difference between the two tests.
            metadata.CustomProperties.Returns(new Rendario.Common.Metadata.CustomPropertyCollectionCollection { customPropertyCollection });
            var imageDescriptor = new RawImageDescriptorClass
            {
                Width = 100, Channels = 1, Height = 100
            };
            imageDescriptor.set_Bits(0, 16);
            imageDescriptor.set_Encoding(0, RawImageEncoding.REI_UNSIGNED);
            
            var rawImageMock = Substitute.For<IRawImage>();
            rawImageMock.Descriptor.Returns(imageDescriptor);
            
            var imageWithMetadata = new DataWithMetadata<IRawImage, IMetadataQuantified>(rawImageMock, metadata);

            // Act
            emdFile.AppendStemImage(imageWithMetadata);

            // Assert
            siFeatureNet.ColorMix.Received(1).AddColorMixSelection(Arg.Is<SegmentedStemDetectorNet>(arg =>
                arg.Name == StemDetectorNet.HighAngleDarkField &&
                arg.Segments.Any(s => s.Index == 0 && s.Polarity == Rendario.EmdFileStorageNet.SegmentPolarityNet.SignalPolarityPositive)));
        }

        /// <summary>
        /// Trace: Ceta goes 0, 1, 2 over two appends while STEM stays at 0, and then a single STEM
        /// append brings STEM to 1.
        /// </summary>
        [Test]
        public void AppendStreamMetadata_AdvancesCount()
        {
            Assert.AreEqual(0, emdFile.CountStreamMetadataFrames(EdsStreamType.CetaStreamType));

            emdFile.AppendStreamMetadata(EdsStreamType.CetaStreamType, Substitute.For<IMetadataQuantified>());
            Assert.AreEqual(1, emdFile.CountStreamMetadataFrames(EdsStreamType.CetaStreamType));

            emdFile.AppendStreamMetadata(EdsStreamType.CetaStreamType, Substitute.For<IMetadataQuantified>());
            Assert.AreEqual(2, emdFile.CountStreamMetadataFrames(EdsStreamType.CetaStreamType));

            // STEM and Ceta are separated streams.
            Assert.AreEqual(0, emdFile.CountStreamMetadataFrames(EdsStreamType.StemStreamType));

            // Appending to the STEM stream after Ceta already has two frames must start STEM's own
            // count at 1.
            emdFile.AppendStreamMetadata(EdsStreamType.StemStreamType, Substitute.For<IMetadataQuantified>());
            Assert.AreEqual(1, emdFile.CountStreamMetadataFrames(EdsStreamType.StemStreamType));
        }
    }
}
