using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Servers.Implementation.Analysis.Storage;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Servers.Implementation.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Common.gen.Metadata;
using Rendario.Imaging.gen;
using Rendario.Imaging.gen.Spectrum;
using NSubstitute;
using NUnit.Framework;

namespace BrimeTor.Servers.Implementation.Tests.Analysis.Storage
{
	[TestFixture]
	public class DataBufferTests
	{
		/// <summary>
		/// Substitutes shared by CreateDataBuffer and the assertions; they are replaced in SetUp
		/// before each test.
		/// </summary>
		private IMetadataInjector metadataInjector;
		private IMetadataConverter metadataConverter;
		private IScanningSegmentNameConverter scanningSegmentNameConverter;
		private IEmdFile emdFile;
		private IDataAccessor dataAccessor;
		/// <summary>
		/// Frame count handed to the storage settings; the constructor test expects an end frame
		/// position of 4, one less than this value, and the empty-chunk metadata test compares
		/// saved frame counts against it.
		/// </summary>
		private const int NumberOfFrames = 5;

		[SetUp]
		public void SetUp()
		{
			metadataInjector = Substitute.For<IMetadataInjector>();
			metadataConverter = Substitute.For<IMetadataConverter>();
			scanningSegmentNameConverter = Substitute.For<IScanningSegmentNameConverter>();
			emdFile = Substitute.For<IEmdFile>();
			dataAccessor = Substitute.For<IDataAccessor>();
		}

		/// <summary>
		/// With no argument the buffer gets a single plain accessor; EDS tests pass their own
		/// stream accessors instead. The buffer must be created before an event is raised, because
		/// Raise.Event only reaches handlers already attached to the substitute's event.
		/// </summary>
		private DataBuffer CreateDataBuffer(IEnumerable<IDataAccessor> dataAccessors = null)
		{
			return new DataBuffer(metadataInjector, metadataConverter, scanningSegmentNameConverter, emdFile,
				dataAccessors ?? new List<IDataAccessor> {dataAccessor},
				CreateSpectrumImageStorageSettings());
		}

		[Test]
		public void NewStemImage_SavesStemImage()
		{
			DataBuffer buffer = CreateDataBuffer();

			var stemImageAccess = Substitute.For<IStemImageAccess>();
			// Raising the event hands the access object to the buffer's handler; the save itself
			// is checked only after Flush.
			dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(stemImageAccess);
			buffer.Flush();

			// Received(1) demands exactly one append, so a duplicate write on Flush would also
			// fail the test.
			emdFile.Received(1).AppendStemImage(Arg.Any<DataWithMetadata<IRawImage, IMetadataQuantified>>());
		}

		/// <summary>
		/// Static so the same 100 by 100 rectangle can be used both in the settings and in the
		/// lookup-table assertions.
		/// </summary>
		private static readonly Rectangle ScanAreaInPixels = new Rectangle(0, 0, 100, 100);

		private static SpectrumImageStorageSettings CreateSpectrumImageStorageSettings()
		{
			return new SpectrumImageStorageSettings(ScanAreaInPixels, NumberOfFrames);
		}

		[Test]
		public void NewStemImage_ConvertsMetadata()
		{
			var metadata = Substitute.For<IMetadata>();
			var stemImageAccess = Substitute.For<IStemImageAccess>();
			stemImageAccess.Metadata.Returns(metadata);
			DataBuffer buffer = CreateDataBuffer();

			dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(stemImageAccess);
			buffer.Flush();

			// Arg.Is with a value matches only the same metadata instance returned by the access
			// object, proving that the access's own metadata is what gets converted.
			metadataConverter.Received(1).ConvertMetadata(Arg.Is<IMetadata>(metadata));
		}

		[Test]
		public void NewStemImage_WithoutSegmentName_InjectsMetadataWithNoStemSegment()
		{
			var stemImageAccess = Substitute.For<IStemImageAccess>();
			// An explicit null takes the no-segment path, so the injector options must carry a
			// null segment name.
			stemImageAccess.SegmentName.Returns((string) null);
			DataBuffer buffer = CreateDataBuffer();

			dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(stemImageAccess);
			buffer.Flush();

			metadataInjector.Received(1).CompleteMetadata(
				Arg.Any<IMetadataQuantified>(),
				Arg.Is<MetadataInjectorOptions>(a => a.FixStageTiltValues == false && a.StemSegmentName == null)
			);
		}

		[Test]
		public void NewStemImage_WithSegmentName_InjectsMetadataWithStemSegment()
		{
			const string segmentName = "Segment";
			string convertedSegmentName = "ConvertedSegment";
			var stemImageAccess = Substitute.For<IStemImageAccess>();
			stemImageAccess.SegmentName.Returns(segmentName);
			// The stub maps "Segment" to "ConvertedSegment"; the assertion expects the converted
			// name, so the raw name passed straight through would not match.
			scanningSegmentNameConverter.ConvertMultiSegmentName(segmentName).Returns(convertedSegmentName);
			DataBuffer buffer = CreateDataBuffer();

			dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(stemImageAccess);
			buffer.Flush();

			metadataInjector.Received(1).CompleteMetadata(
				Arg.Any<IMetadataQuantified>(),
				Arg.Is<MetadataInjectorOptions>(a => a.FixStageTiltValues == false && a.StemSegmentName == convertedSegmentName)
			);
		}

		[Test]
		public void NewCompressedSpectrumImage_SavesCompressedSpectrumImage()
		{
			DataBuffer buffer = CreateDataBuffer();

			var compressedSpectrumImageAccess = Substitute.For<ICompressedSpectrumImageAccess>();
			dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(compressedSpectrumImageAccess);
			buffer.Flush();

			emdFile.Received(1).AppendSpectrumImage(Arg.Any<DataWithMetadata<ICompressedSpectrumImage, IMetadataQuantified>>());
		}

		[Test]
		public void NewCompressedSpectrumImage_ConvertsMetadata()
		{
			var metadata = Substitute.For<IMetadata>();
			var compressedSpectrumImageAccess = Substitute.For<ICompressedSpectrumImageAccess>();
			compressedSpectrumImageAccess.Metadata.Returns(metadata);
			DataBuffer buffer = CreateDataBuffer();

			dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(compressedSpectrumImageAccess);
			buffer.Flush();

			metadataConverter.Received(1).ConvertMetadata(Arg.Is<IMetadata>(metadata));
		}

		[Test]
		public void NewCompressedSpectrumImage_InjectsMetadata()
		{
			var compressedSpectrumImageAccess = Substitute.For<ICompressedSpectrumImageAccess>();
			DataBuffer buffer = CreateDataBuffer();

			dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(compressedSpectrumImageAccess);
			buffer.Flush();

			// Compressed spectrum images get the same options as unsegmented STEM images: no
			// segment name and FixStageTiltValues false.
			metadataInjector.Received(1).CompleteMetadata(
				Arg.Any<IMetadataQuantified>(),
				Arg.Is<MetadataInjectorOptions>(a => a.FixStageTiltValues == false && a.StemSegmentName == null)
			);
		}

		[Test]
		public void NewEdsStream_SavesData()
		{
			var edsStreamAccessor = Substitute.For<IEdsStreamAccessor>();
			// The accessor's and the access object's stream types both match the type asserted on
			// AppendStreamData. The unstubbed int return of AppendStreamData defaults to 0.
			edsStreamAccessor.EdsStreamType.Returns(EdsStreamType.SpectrumStreamI);
			var data = new byte[100];
			var edsStreamAccess = Substitute.For<IEdsStreamAccess>();
			edsStreamAccess.EdsStreamType.Returns(EdsStreamType.SpectrumStreamI);
			edsStreamAccess.DataChunk.Returns(data);
			DataBuffer buffer = CreateDataBuffer(new[] { edsStreamAccessor });

			edsStreamAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(edsStreamAccess);
			buffer.Flush();

			emdFile.Received(1).AppendStreamData(EdsStreamType.SpectrumStreamI, data);
		}

		[TestCase(0)]
		[TestCase(1)]
		[TestCase(5)]
		public void NewEdsStream_SavesMetadataCorrectNumberOfTimes(int numberOfFrames)
		{
			// The int returned by AppendStreamData decides how many metadata frames follow: a
			// return of 5 must give five AppendStreamMetadata calls, and 0 gives none.
			emdFile.AppendStreamData(EdsStreamType.SpectrumStreamI, Arg.Any<byte[]>()).Returns(numberOfFrames);
			var edsStreamAccessor = Substitute.For<IEdsStreamAccessor>();
			edsStreamAccessor.EdsStreamType.Returns(EdsStreamType.SpectrumStreamI);
			var edsStreamAccess = Substitute.For<IEdsStreamAccess>();
			edsStreamAccess.DataChunk.Returns(new byte[100]);
			DataBuffer buffer = CreateDataBuffer(new[] { edsStreamAccessor });

			edsStreamAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(edsStreamAccess);
			buffer.Flush();

			emdFile.Received(numberOfFrames).AppendStreamMetadata(EdsStreamType.SpectrumStreamI, Arg.Any<IMetadataQuantified>());
		}

		[Test]
		public void NewEdsStream_WhenDataChunkIsEmpty_SavesMetadataOnly()
		{
			// An empty chunk must skip AppendStreamData entirely. CountStreamMetadataFrames is
			// left unstubbed here, so it returns 0 and the metadata is appended once.
			emdFile.AppendStreamData(EdsStreamType.SpectrumStreamI, Arg.Any<byte[]>()).Returns(0);
			var edsStreamAccessor = Substitute.For<IEdsStreamAccessor>();
			edsStreamAccessor.EdsStreamType.Returns(EdsStreamType.SpectrumStreamI);
			var edsStreamAccess = Substitute.For<IEdsStreamAccess>();
			edsStreamAccess.DataChunk.Returns(new byte[] { });
			DataBuffer buffer = CreateDataBuffer(new[] { edsStreamAccessor });

			edsStreamAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(edsStreamAccess);
			buffer.Flush();

			emdFile.Received(0).AppendStreamData(Arg.Any<EdsStreamType>(), Arg.Any<byte[]>());
			emdFile.Received(1).AppendStreamMetadata(EdsStreamType.SpectrumStreamI, Arg.Any<IMetadataQuantified>());
		}

		/// <summary>
		/// With an empty chunk, metadata is appended only while the stored metadata frame count is
		/// below NumberOfFrames (5): counts 0 and 3 append once, 5 and 6 append nothing.
		/// </summary>
		[TestCase(0, true)]
		[TestCase(3, true)]
		[TestCase(5, false)]
		[TestCase(6, false)]
		public void NewEdsStream_WhenDataChunkIsEmpty_SavesMetadataIfNotAlreadySaved(int savedMetadataCount, bool metadataSaved)
		{
			emdFile.AppendStreamData(EdsStreamType.SpectrumStreamI, Arg.Any<byte[]>()).Returns(0);
			emdFile.CountStreamMetadataFrames(EdsStreamType.SpectrumStreamI).Returns(savedMetadataCount);

			var edsStreamAccessor = Substitute.For<IEdsStreamAccessor>();
			edsStreamAccessor.EdsStreamType.Returns(EdsStreamType.SpectrumStreamI);
			var edsStreamAccess = Substitute.For<IEdsStreamAccess>();
			edsStreamAccess.DataChunk.Returns(new byte[] { });
			DataBuffer buffer = CreateDataBuffer(new[] { edsStreamAccessor });

			edsStreamAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(edsStreamAccess);
			buffer.Flush();

			emdFile.Received(metadataSaved ? 1 : 0).AppendStreamMetadata(EdsStreamType.SpectrumStreamI, Arg.Any<IMetadataQuantified>());
		}

		[Test]
		public void UnsupportedDataAccess_ThrowsInvalidOperationException()
		{
			DataBuffer dataBuffer = CreateDataBuffer();

			// A bare IDataAccess is none of the supported kinds. The raise is outside
			// Assert.Throws, so the test also requires that the exception surfaces at Flush and
			// not when the event is raised.
			var dataAccess = Substitute.For<IDataAccess>();
			dataAccessor.OnDataReceived += Raise.Event<DataReceivedEventHandler>(dataAccess);

			Assert.Throws<InvalidOperationException>(() => dataBuffer.Flush());
		}

		[Test]
		public void CreateDataBuffer_CreatesSiFeature()
		{
			// Construction alone, with the default plain accessor, must create the SI feature
			// exactly once.
			CreateDataBuffer();

			emdFile.Received(1).CreateSiFeature();
		}

		[Test]
		public void CreateDataBuffer_SetsSpectrumImageEndFramePosition()
		{
			CreateDataBuffer();

			// With NumberOfFrames at 5, the constructor must set the end frame position to 4.
			emdFile.Received(1).SetSpectrumImageEndFramePosition(4);
		}

		[Test]
		public void CreateDataBuffer_CreatesLookupTableForEachEdsStream()
		{
			var edsStreamAccessorI = Substitute.For<IEdsStreamAccessor>();
			edsStreamAccessorI.EdsStreamType.Returns(EdsStreamType.SpectrumStreamI);
			var edsStreamAccessorID = Substitute.For<IEdsStreamAccessor>();
			edsStreamAccessorID.EdsStreamType.Returns(EdsStreamType.SpectrumStreamID);
			var dataAccessors = new List<IDataAccessor>
			{
				edsStreamAccessorI,
				edsStreamAccessorID
			};
			CreateDataBuffer(dataAccessors);

			// Each EDS stream type gets its own lookup table sized by the scan area from the
			// settings, created in the constructor before any data arrives.
			emdFile.Received(1).CreateStreamLookupTable(EdsStreamType.SpectrumStreamI, ScanAreaInPixels);
			emdFile.Received(1).CreateStreamLookupTable(EdsStreamType.SpectrumStreamID, ScanAreaInPixels);
		}

		[Test]
		public void CreateDataBuffer_WritesStreamAcquisitionSettingsForEachEdsStream()
		{
			var edsStreamAccessorI = Substitute.For<IEdsStreamAccessor>();
			edsStreamAccessorI.EdsStreamType.Returns(EdsStreamType.SpectrumStreamI);
			edsStreamAccessorI.BinCount.Returns(64);
			var edsStreamAccessorID = Substitute.For<IEdsStreamAccessor>();
			edsStreamAccessorID.EdsStreamType.Returns(EdsStreamType.SpectrumStreamID);
			edsStreamAccessorID.BinCount.Returns(128);
			var dataAccessors = new List<IDataAccessor>
			{
				edsStreamAccessorI,
				edsStreamAccessorID
			};
			CreateDataBuffer(dataAccessors);

			// Each accessor's BinCount (64 and 128 here) must reach the acquisition settings
			// written for its own stream type, so the predicates fail if the values are swapped
			// between streams.
			emdFile.Received(1).WriteStreamAcquisitionSettings(EdsStreamType.SpectrumStreamI,
				Arg.Is<SpectrumAcquisitionSettings>(settings => settings.BinCount == 64));
			emdFile.Received(1).WriteStreamAcquisitionSettings(EdsStreamType.SpectrumStreamID,
				Arg.Is<SpectrumAcquisitionSettings>(settings => settings.BinCount == 128));
		}
	}
}
