using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis.Storage;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging;

using Rendario.Applications.Common.Omp.Interface;

using NSubstitute;

using NUnit.Framework;

using System.Collections.Generic;
using System.Drawing;

using EdsDataWithMetadata = BrimeTor.Libraries.EdsAcquisition.Primitives.DataWithMetadata<Rendario.Imaging.gen.Spectrum.ICompressedSpectrumImage, Rendario.Common.Metadata.Interfaces.Quantified.IMetadataQuantified>;
using RawDataWithMetadata = BrimeTor.Libraries.EdsAcquisition.Primitives.DataWithMetadata<Rendario.Imaging.RawImage, Rendario.Common.Metadata.Interfaces.Quantified.IMetadataQuantified>;

namespace BrimeTor.Servers.TemMicroscope.Tests.Utilities.Analysis
{
    [TestFixture]
    public class EdsStreamStorageTests
    {
        /// <summary>
        /// A fresh instance is built before every test, so calls recorded on the substitutes never
        /// carry over between tests.
        /// </summary>
        private EdsStreamStorage edsStreamStorage;
        /// <summary>
        /// The collaborators are kept as fields so each test can stub them or check the calls they
        /// received after acting on the storage.
        /// </summary>
        private IMetadataInjector metadataInjector;
        private IScanningSegmentNameConverter scanningSegmentNameConverter;
        private IEmdFile emdFile;
  
        [SetUp]
        public void SetUp()
        {
            metadataInjector = Substitute.For<IMetadataInjector>();
            scanningSegmentNameConverter = Substitute.For<IScanningSegmentNameConverter>();
            emdFile = Substitute.For<IEmdFile>();
            var edsStreamTask = Substitute.For<IEdsStreamTask>();
            // The stubbed Result is the only data FinalizeStorage sees here, so the expected call
            // counts below follow from CreateResult.
            edsStreamTask.Result.Returns(CreateResult());

            edsStreamStorage = new EdsStreamStorage(
                metadataInjector,
                scanningSegmentNameConverter,
                emdFile,
                edsStreamTask,
                "storageId");
        }

        /// <summary>
        /// When segments is left null, the single STEM detector setting has no segment list, which
        /// is the "segments not used" case; the other constructor arguments stay fixed across
        /// tests.
        /// </summary>
        private EdsStreamTaskSettings CreateSettings(IReadOnlyList<string> segments = null)
        {
            return new EdsStreamTaskSettings(new[]
            {
                new StemDetectorSetting(Substitute.For<IStemDetector>(), segments)
            }, Substitute.For<ISuperXDetector>(), 1, 1, 1, 1, 100, (RectangleF?)null, (IReadOnlyList<int>)null);
        }

        /// <summary>
        /// Builds one spectrum-image entry and one raw-image entry, with null payloads and
        /// metadata; the tests match metadata with Arg.Any, so only the number of entries matters.
        /// </summary>
        private EdsStreamTaskResult CreateResult()
        {
            return new EdsStreamTaskResult(
                new EdsDataWithMetadata(null, null),
                new[]
                {
                    new RawDataWithMetadata(null, null)
                },
                Substitute.For<BrimeTor.ComUtilities.IMarshalWrapper>());
        }

        [Test]
        public void FinalizeStorage_WhenSegmentsNotUsed_InjectsMetadataWithNoStemSegment()
        {
            edsStreamStorage.FinalizeStorage(CreateSettings());

            // Received(2) needs exactly two matching calls: with no segments, both calls carry a
            // null segment name and FixStageTiltValues false.
            metadataInjector.Received(2).CompleteMetadata(
                Arg.Any<Rendario.Common.Metadata.Interfaces.Quantified.IMetadataQuantified>(),
                Arg.Is<MetadataInjectorOptions>(a =>
                    a.FixStageTiltValues == false
                    && a.StemSegmentName == null));
        }

        [Test]
        public void FinalizeStorage_WhenSegmentsUsed_InjectsMetadataWithStemSegment()
        {
            var segment = "Segment";
            var convertedSegmentName = "ConvertedSegment";

            // Stubbing the converter for this exact input means the expected name can only arrive
            // if the storage passes the raw segment through the converter.
            scanningSegmentNameConverter.ConvertMultiSegmentName(segment).Returns(convertedSegmentName);

            edsStreamStorage.FinalizeStorage(CreateSettings(new[] { segment }));

            // With one segment, the converted name must appear in exactly one call.
            metadataInjector.Received(1).CompleteMetadata(
                Arg.Any<Rendario.Common.Metadata.Interfaces.Quantified.IMetadataQuantified>(),
                Arg.Is<MetadataInjectorOptions>(a =>
                    a.FixStageTiltValues == false
                    && a.StemSegmentName == convertedSegmentName));
            // The second call must still carry a null segment name, so the name is not applied to
            // both calls.
            metadataInjector.Received(1).CompleteMetadata(
                Arg.Any<Rendario.Common.Metadata.Interfaces.Quantified.IMetadataQuantified>(),
                Arg.Is<MetadataInjectorOptions>(a =>
                    a.FixStageTiltValues == false
                    && a.StemSegmentName == null));
        }

        [Test]
        public void Dispose_DisposesEmdFile()
        {
            edsStreamStorage.Dispose();

            // Received(1) checks for a single Dispose call, not just any call.
            emdFile.Received(1).Dispose();
        }
    }
}
