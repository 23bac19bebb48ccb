/*
 * Writes the result of one EDS stream task into an EMD file and returns the id under which that
 * file is known. Before writing, FinalizeStorage completes the metadata of the compressed spectrum
 * and of each STEM image. The flattened STEM detector settings supply each image's detector
 * segment name. The task result is read only in FinalizeStorage, so the task must have set its
 * result before that call. Disposing releases the EMD file.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging;
using System;
using System.Linq;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis.Storage
{
    public class EdsStreamStorage : IEdsStreamStorage, IDisposable
    {
        private readonly IMetadataInjector metadataInjector;
        private readonly IScanningSegmentNameConverter scanningSegmentNameConverter;
        private readonly IEmdFile emdFile;
        private readonly IEdsStreamTask edsStreamTask;
        private readonly string storageId;

        public EdsStreamStorage(IMetadataInjector metadataInjector, IScanningSegmentNameConverter scanningSegmentNameConverter, IEmdFile emdFile, IEdsStreamTask edsStreamTask, string storageId)
        {
            this.metadataInjector = metadataInjector;
            this.scanningSegmentNameConverter = scanningSegmentNameConverter;
            this.emdFile = emdFile;
            this.edsStreamTask = edsStreamTask;
            this.storageId = storageId;
        }

        public void Dispose()
        {
            emdFile.Dispose();
        }

        /// <summary>
        /// Throws InvalidOperationException while the task has no result. Metadata is completed on
        /// the result's objects before the result is appended to the file.
        /// </summary>
        public string FinalizeStorage(EdsStreamTaskSettings settings)
        {
            if (edsStreamTask.Result is null)
            {
                throw new InvalidOperationException($"The task result is empty.");
            }
            var taskResult = edsStreamTask.Result;
            CompleteStreamMetadata(settings, taskResult);
            emdFile.AppendEdsStreamData(edsStreamTask.Result);
            return storageId;
        }

        private void CompleteStreamMetadata(EdsStreamTaskSettings settings, EdsStreamTaskResult taskResult)
        {
            var injectorOptions = new MetadataInjectorOptions(isStemDetectorImage: false);
            metadataInjector.CompleteMetadata(taskResult.CompressedSpectrum.Metadata, injectorOptions);
            var stemDetectorSettings = settings.FlattenStemDetectorSettings().ToList();
            // STEM images are matched to the flattened detector settings by index, so image 0 uses
            // setting 0, and so on. The settings list needs at least as many entries as there are
            // images.
            for (int i = 0; i < taskResult.StemImages.Count; i++)
            {
                // A null segment list gives null. A non-null list must hold exactly one segment,
                // or Single throws InvalidOperationException.
                var segment = stemDetectorSettings[i].Segments?.Single();
                var stemImage = taskResult.StemImages[i];
                metadataInjector.CompleteMetadata(stemImage.Metadata, CreateMetadataInjectorOptions(segment));
            }
        }

        /// <summary>
        /// Without a segment, the options carry no detector name. With a segment, the multi-segment
        /// name is converted to a scanning detector name. Both paths set isStemDetectorImage to
        /// false.
        /// </summary>
        private MetadataInjectorOptions CreateMetadataInjectorOptions(string segment)
        {
            if (segment is null)
            {
                return new MetadataInjectorOptions(isStemDetectorImage: false);
            }
            return new MetadataInjectorOptions(isStemDetectorImage: false, detectorName: scanningSegmentNameConverter.ConvertMultiSegmentName(segment));
        }
    }
}
