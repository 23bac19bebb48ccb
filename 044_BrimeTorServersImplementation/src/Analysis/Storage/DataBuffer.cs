/*
 * Writes acquisition data into an EMD file through a TPL Dataflow pipeline. The constructor
 * prepares the file, builds the pipeline and subscribes to each accessor's event. Each received
 * item is posted to a buffer block and routed by its access type. It is then turned into a
 * DataToSave object with completed metadata and saved on a shared exclusive scheduler. Flush
 * completes the buffer, waits for the pipeline's end blocks, rethrows any failure as
 * InvalidOperationException and then logs per-stream gate pulse counts. Data posted after Flush is
 * rejected because the buffer is already completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;

using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Servers.Implementation.Analysis.Eds;
using BrimeTor.Servers.Implementation.Analysis.Storage.Primitives;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Servers.Implementation.Metadata;
using BrimeTor.TemCommon.Extensions;

using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Rendario.Imaging.gen;
using Rendario.Imaging.gen.Spectrum;
using Rendario.Imaging.Spectrum;

namespace BrimeTor.Servers.Implementation.Analysis.Storage
{
    public class DataBuffer : IDataBuffer
    {
        private readonly IMetadataInjector metadataInjector;
        private readonly IMetadataConverter metadataConverter;
        private readonly IScanningSegmentNameConverter scanningSegmentNameConverter;
        private readonly IEmdFile emdFile;

        private readonly SpectrumImageStorageSettings spectrumImageStorageSettings;

        /// <summary>
        /// Single entry point of the pipeline; as a BufferBlock with default options it is
        /// unbounded, so Post declines only once it is completed or faulted.
        /// </summary>
        private readonly BufferBlock<IDataAccess> bufferStart;
        /// <summary>
        /// Terminal blocks whose Completion tasks Flush waits on: the unsupported-data block and
        /// one save block per data kind.
        /// </summary>
        private readonly IEnumerable<IDataflowBlock> bufferEndings;

        /// <summary>
        /// One counter per EDS stream type, filled only in the constructor; looking up a type that
        /// had no registered accessor throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<EdsStreamType, GatePulseCounter> gatePulseCounters = new Dictionary<EdsStreamType, GatePulseCounter>();

        /// <summary>
        /// Shared by every link, so completing bufferStart cascades through the transform blocks to
        /// the save blocks, and a fault travels downstream the same way.
        /// </summary>
        private readonly DataflowLinkOptions propagateCompletionLink = new DataflowLinkOptions { PropagateCompletion = true };

        public DataBuffer(IMetadataInjector metadataInjector, IMetadataConverter metadataConverter, IScanningSegmentNameConverter scanningSegmentNameConverter, 
            IEmdFile emdFile, IEnumerable<IDataAccessor> dataAccessors, SpectrumImageStorageSettings spectrumImageStorageSettings)
        {
            this.metadataInjector = metadataInjector;
            this.metadataConverter = metadataConverter;
            this.scanningSegmentNameConverter = scanningSegmentNameConverter;
            this.emdFile = emdFile;
            this.spectrumImageStorageSettings = spectrumImageStorageSettings;

            bufferStart = new BufferBlock<IDataAccess>();
            // ToList runs the lazy iterator now, so every block and link exists before any
            // accessor is subscribed; enumerating the iterator again would build a second network.
            bufferEndings = CreateDataNetwork(bufferStart).ToList();

            emdFile.CreateSiFeature();
            // The end position is zero-based: with 10 frames the last frame position is 9.
            emdFile.SetSpectrumImageEndFramePosition(spectrumImageStorageSettings.NumberOfFrames - 1);

            foreach (var dataAccessor in dataAccessors)
            {
                // The handler posts into bufferStart, which is why the network is built before
                // this subscription.
                dataAccessor.OnDataReceived += DataAccessor_OnDataReceived;

                if (dataAccessor is IEdsStreamAccessor edsStreamAccessor)
                {
                    emdFile.CreateStreamLookupTable(edsStreamAccessor.EdsStreamType, spectrumImageStorageSettings.ScanAreaInPixels);
                    emdFile.WriteStreamAcquisitionSettings(edsStreamAccessor.EdsStreamType, new SpectrumAcquisitionSettings(edsStreamAccessor.BinCount));
                    // Dictionary.Add throws ArgumentException if two accessors report the same
                    // stream type.
                    gatePulseCounters.Add(edsStreamAccessor.EdsStreamType, new GatePulseCounter());
                }
            }
        }

        /// <summary>
        /// An item leaves the source through the first link whose predicate accepts it, so link
        /// order decides routing for an object that implements several access interfaces.
        /// </summary>
        private IEnumerable<IDataflowBlock> CreateDataNetwork(ISourceBlock<IDataAccess> sourceBlock)
        {
            var stemImageTransformBlock = new TransformBlock<IDataAccess, IStemImageAccess>(ConvertDataAccess<IStemImageAccess>);
            var compressedSpectrumImageTransformBlock = new TransformBlock<IDataAccess, ICompressedSpectrumImageAccess>(ConvertDataAccess<ICompressedSpectrumImageAccess>);
            var edsStreamTransformBlock = new TransformBlock<IDataAccess, IEdsStreamAccess>(ConvertDataAccess<IEdsStreamAccess>);
            var edsSpectrumTransformBlock = new TransformBlock<IDataAccess, IEdsSpectrumAccess>(ConvertDataAccess<IEdsSpectrumAccess>);
            var notProcessedDataAccessBlock = new ActionBlock<IDataAccess>((Action<IDataAccess>)HandleNotSupportedDataAccess);

            sourceBlock.LinkTo(stemImageTransformBlock, propagateCompletionLink, dataAccess => dataAccess is IStemImageAccess);
            sourceBlock.LinkTo(compressedSpectrumImageTransformBlock, propagateCompletionLink, dataAccess => dataAccess is ICompressedSpectrumImageAccess);
            sourceBlock.LinkTo(edsStreamTransformBlock, propagateCompletionLink, dataAccess => dataAccess is IEdsStreamAccess);
            sourceBlock.LinkTo(edsSpectrumTransformBlock, propagateCompletionLink, dataAccess => dataAccess is IEdsSpectrumAccess);
            // Catch-all for items the earlier links did not take; EDS spectra are taken by their
            // own link first, so this predicate does not test for them.
            sourceBlock.LinkTo(notProcessedDataAccessBlock, propagateCompletionLink, dataAccess => dataAccess is IStemImageAccess == false 
                && dataAccess is ICompressedSpectrumImageAccess == false && dataAccess is IEdsStreamAccess == false);

            // Yielded so it is part of bufferEndings; a throw in its handler faults its
            // Completion, and Flush then reports that fault.
            yield return notProcessedDataAccessBlock;

            var dataSourceBlocks = CreateDataHandleBlocks(
                stemImageTransformBlock,
                compressedSpectrumImageTransformBlock,
                edsStreamTransformBlock,
                edsSpectrumTransformBlock);

            foreach (var block in CreateSaveBlocks(dataSourceBlocks))
            {
                yield return block;
            }
        }

        private IEnumerable<ISourceBlock<DataToSave>> CreateDataHandleBlocks(
            ISourceBlock<IStemImageAccess> stemImageSourceBlock, // IStemImageAccess
            ISourceBlock<ICompressedSpectrumImageAccess> compressedSpectrumImageSourceBlock, // ICompressedSpectrumImageAccess
            ISourceBlock<IEdsStreamAccess> edsStreamSourceBlock, // IEdsStreamAccess
            ISourceBlock<IEdsSpectrumAccess> edsSpectrumSourceBlock)
        {
            // With default options each handler block processes one item at a time, so the gate
            // pulse counting in HandleEdsStreamAccess runs sequentially.
            var handleStemImageBlock = new TransformBlock<IStemImageAccess, DataToSave>(HandleStemImageAccess);
            var handleCompressedSpectrumImageBlock = new TransformBlock<ICompressedSpectrumImageAccess, DataToSave>(HandleCompressedSpectrumImageAccess);
            var handleEdsStreamBlock = new TransformBlock<IEdsStreamAccess, DataToSave>(HandleEdsStreamAccess);
            var handleEdsSpectrumBlock = new TransformBlock<IEdsSpectrumAccess, DataToSave>(HandleEdsSpectrumAccess);

            stemImageSourceBlock.LinkTo(handleStemImageBlock, propagateCompletionLink);
            compressedSpectrumImageSourceBlock.LinkTo(handleCompressedSpectrumImageBlock, propagateCompletionLink);
            edsStreamSourceBlock.LinkTo(handleEdsStreamBlock, propagateCompletionLink);
            edsSpectrumSourceBlock.LinkTo(handleEdsSpectrumBlock, propagateCompletionLink);

            yield return handleStemImageBlock;
            yield return handleCompressedSpectrumImageBlock;
            yield return handleEdsStreamBlock;
            yield return handleEdsSpectrumBlock;
        }

        private IEnumerable<IDataflowBlock> CreateSaveBlocks(IEnumerable<ISourceBlock<DataToSave>> handleDataBlocks)
        {
            // One exclusive scheduler shared by all save blocks, so no two saves run at the same
            // time even across data kinds, keeping writes to the single EMD file serialized.
            var exclusiveScheduler = new ConcurrentExclusiveSchedulerPair();
            
            var exclusiveSaveOptions = new ExecutionDataflowBlockOptions
            {
                TaskScheduler = exclusiveScheduler.ExclusiveScheduler
            };
            
            foreach (var handleDataBlock in handleDataBlocks)
            {
                var saveBlock = new ActionBlock<DataToSave>(SaveData, exclusiveSaveOptions);
                handleDataBlock.LinkTo(saveBlock, propagateCompletionLink);
                yield return saveBlock;
            }
        }

        private static T ConvertDataAccess<T>(IDataAccess dataAccess) where T : IDataAccess
        {
            // The routing predicates pass only items of type T, so the throw is reached only if
            // this converter is wired to an unfiltered link.
            if (dataAccess is T)
            {
                var stemImageAccess = (T)dataAccess;
                return stemImageAccess;
            }

            throw CreateNotSupportedDataAccessException(dataAccess);
        }

        private static void HandleNotSupportedDataAccess(IDataAccess dataAccess)
        {
            // Throwing faults this ActionBlock; the exception comes out of Flush.
            throw CreateNotSupportedDataAccessException(dataAccess);
        }

        private static Exception CreateNotSupportedDataAccessException(IDataAccess dataAccess)
        {
            return new NotSupportedException($"Data access {dataAccess.GetType()} is not supported.");
        }

        public void Flush()
        {
            // Completion cascades through propagateCompletionLink to every end block once the data
            // already queued has been processed.
            bufferStart.Complete();

            try
            {
                // Blocks until all end blocks finish; any faulted block makes Wait throw an
                // AggregateException.
                Task.WhenAll(bufferEndings.Select(saveBlock => saveBlock.Completion)).Wait();
            }
            catch (AggregateException aggregateException)
            {
                var causeException = aggregateException.GetFirst();

                // When the chosen cause is itself an AggregateException, its text is left out and
                // only the generic message is used.
                string exceptionMessage = causeException is AggregateException
                    ? "Failed to save data from the buffer."
                    : $"Failed to save data from the buffer: {causeException.Message}";

                throw new InvalidOperationException(exceptionMessage, causeException);
            }

            // Reached only when every end block completed without a fault.
            LogGatePulseCounts();
        }

        private void LogGatePulseCounts()
        {
            foreach (var item in gatePulseCounters)
            {
                var edsStreamType = item.Key;
                var gatePulseCounter = item.Value;

                Logger.LogNotification($"Final number of gate pulses for stream type '{edsStreamType}': " +
                    $"{gatePulseCounter.NumberOfGatePulses}.");
            }
        }

        private void DataAccessor_OnDataReceived(IDataAccess dataAccess)
        {
            // Post returns false once bufferStart is completed, for example after Flush; the
            // exception is then thrown to the code that raised the event.
            bool accepted = ((ITargetBlock<IDataAccess>)bufferStart).Post(dataAccess);

            if (accepted == false)
            {
                throw new InvalidOperationException($"Failed to post data to the buffer. " +
                    $"Data buffer count: {bufferStart.Count}.");
            }
        }

        private StemImageDataToSave HandleStemImageAccess(IStemImageAccess stemImageAccess)
        {
            var metadata = metadataConverter.ConvertMetadata(stemImageAccess.Metadata);
            // The segment name may be null, which yields options without a STEM segment name.
            var metadataInjectorOptions = CreateMetadataInjectorOptions(stemImageAccess.SegmentName);

            metadataInjector.CompleteMetadata(metadata, metadataInjectorOptions);

            return new StemImageDataToSave(emdFile, new DataWithMetadata<IRawImage, IMetadataQuantified>(
                stemImageAccess.RawImage, metadata));
        }

        private CompressedSpectrumImageDataToSave HandleCompressedSpectrumImageAccess(ICompressedSpectrumImageAccess compressedSpectrumImageAccess)
        {
            var metadata = ConvertEdsMetadata(compressedSpectrumImageAccess.Metadata);

            return new CompressedSpectrumImageDataToSave(emdFile, new DataWithMetadata<ICompressedSpectrumImage, IMetadataQuantified>(
                compressedSpectrumImageAccess.CompressedSpectrumImage, metadata));
        }

        private EdsStreamDataToSave HandleEdsStreamAccess(IEdsStreamAccess edsStreamAccess)
        {
            // Pulses are counted before the chunk is saved, so Flush logs totals over every chunk
            // that reached this block.
            var gatePulseCounter = gatePulseCounters[edsStreamAccess.EdsStreamType];
            gatePulseCounter.CountGatePulses(edsStreamAccess.DataChunk);

            // ConvertEdsMetadata is passed as a delegate rather than applied here, leaving the
            // conversion to the save object.
            return new EdsStreamDataToSave(emdFile, edsStreamAccess.EdsStreamType, spectrumImageStorageSettings.NumberOfFrames,
                edsStreamAccess.DataChunk, edsStreamAccess.Metadata, ConvertEdsMetadata);
        }

        private EdsSpectrumDataToSave HandleEdsSpectrumAccess(IEdsSpectrumAccess edsSpectrumAccess)
        {
            var metadata = ConvertEdsMetadata(edsSpectrumAccess.Metadata);

            return new EdsSpectrumDataToSave(emdFile, edsSpectrumAccess.EdsStreamType, new DataWithMetadata<Spectrum, IMetadataQuantified>(
                edsSpectrumAccess.Spectrum, metadata));
        }

        /// <summary>
        /// Shared by compressed spectrum images, EDS spectra and EDS stream chunks: the raw
        /// metadata is converted, then completed with no stage tilt fix, no detector identifiers
        /// and no segment name.
        /// </summary>
        private IMetadataQuantified ConvertEdsMetadata(IMetadata metadata)
        {
            // Kept false, so the stage tilt values of EDS metadata are never fixed.
            const bool useStemDataFix = false;

            var convertedMetadata = metadataConverter.ConvertMetadata(metadata);

            var metadataOptions = new MetadataInjectorOptions(
                fixStageTiltValues: useStemDataFix,
                updateDetectorIdentifiers: null,
                stemSegmentName: null);

            metadataInjector.CompleteMetadata(convertedMetadata, metadataOptions);

            return convertedMetadata;
        }

        private static void SaveData(DataToSave dataToSave)
        {
            // The using disposes the item even when Save throws; that exception then faults this
            // save block and comes out of Flush.
            using (dataToSave)
            {
                dataToSave.Save();
            }
        }

        /// <summary>
        /// A null segment gives options without a STEM segment name; otherwise the converted
        /// multi-segment name is used. Stage tilt values are not fixed in either branch.
        /// </summary>
        private MetadataInjectorOptions CreateMetadataInjectorOptions(string segment)
        {
            if (segment == null)
            {
                return new MetadataInjectorOptions(
                    fixStageTiltValues: false,
                    updateDetectorIdentifiers: null,
                    stemSegmentName: null);
            }

            const bool injectSegmentSpecificOrcalCompatibleMetadata = false;

            // The converted segment name is passed as the STEM segment name.
            string newNamespace = scanningSegmentNameConverter.ConvertMultiSegmentName(segment);

            return new MetadataInjectorOptions(
                fixStageTiltValues: injectSegmentSpecificOrcalCompatibleMetadata,
                updateDetectorIdentifiers: null,
                stemSegmentName: newNamespace);
        }

        /// <summary>
        /// Looked up on each access from the shared logger table for the STEM domain.
        /// </summary>
        private static ILogger Logger => BrimeTor.Common.CSharp.Logging.Loggers[LogDomain.Stem];
    }
}
