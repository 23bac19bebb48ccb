/*
 * Serves camera and scanning (STEM) image requests by turning plain arguments into settings
 * objects, running an acquisition task made by a factory, and wrapping each resulting
 * MicroscopeImage as an AdornedImage. Collaborators are resolved from ServerContext on every
 * property access rather than stored. Camera series repeat the single-image path. STEM requests
 * convert the settings and run one task that returns a dictionary of images keyed by detector name
 * or segment key. Images are then picked from that dictionary in two passes, whole detectors first
 * and segments second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Acquisition;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Imaging;
using BrimeTor.Servers.Implementation.Logging;
using BrimeTor.Servers.Implementation.Metadata;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope
{
    internal class AcquisitionImplementation : ImplementationBase, IAcquisitionImplementation
    {
        /// <summary>
        /// Records an "Acquisition Started" timing marker through the performance logger; a camera
        /// series records it once per frame because each frame goes through the single-image path.
        /// </summary>
        private void LogAcquisitionStarted()
        {
            ServerContext.GetDependency<IPerformanceLogger>().LogTime("Acquisition Started");
        }
        
        /// <summary>
        /// Convenience overload that packs the three arguments into CameraAcquisitionSettings and
        /// uses the advanced path.
        /// </summary>
        public AdornedImage AcquireCameraImage(string cameraDetector, int size, double exposureTime)
        {
            return AcquireCameraImageAdvanced(new CameraAcquisitionSettings(cameraDetector, size, exposureTime));
        }
        
        public AdornedImage AcquireCameraImageAdvanced(CameraAcquisitionSettings settings)
        {
            LogAcquisitionStarted();
            // A null image throws instead of returning null; otherwise the raw image is disposed
            // when the using block ends, after the factory has built the adorned image from it.
            using (var image = GetImageForCameraDetector(settings))
            {
                if (image == null)
                {
                    throw new ApplicationServerException("No image obtained.");
                }
                // Null metadata options mean no segment name is injected, unlike the segment
                // images built further down.
                return AdornedImageFactory.CreateAdornedImage(image, null);    
            }
        }
        
        public List<AdornedImage> AcquireCameraSeries(string cameraDetector, int size, double exposureTime, int length)
        {
            return AcquireCameraSeriesAdvanced(new CameraAcquisitionSettings(cameraDetector, size, exposureTime), length);    
        }

        /// <summary>
        /// Acquires the frames one after another by repeating the single-image path, so each frame
        /// is a separate imaging task, and an exception on any frame discards the frames already
        /// gathered.
        /// </summary>
        public List<AdornedImage> AcquireCameraSeriesAdvanced(CameraAcquisitionSettings settings, int length)
        {
            // The accepted range is 1 to 64 inclusive: length 0 or 65 throws before any
            // acquisition, while 64 runs 64 separate acquisitions.
            if (length <= 0)
            {
                throw new ApplicationServerException("Length can't be less than or equal to zero.");
            }
            if (length > 64)
            {
                throw new ApplicationServerException("Length can't be greater than 64.");
            }

            var cameraImages = new List<AdornedImage>();
            for (var i = 0; i < length; i++)
            {
                cameraImages.Add(AcquireCameraImageAdvanced(settings));
            }
            return cameraImages;
        }

        /// <summary>
        /// Creates the imaging task and runs it synchronously; Image is read only after Execute
        /// returns.
        /// </summary>
        private MicroscopeImage GetImageForCameraDetector(CameraAcquisitionSettings settings)
        {
            var imagingTask = TemAcquisitionFactory.CreateImagingTask(settings);
            imagingTask.Execute();
            return imagingTask.Image;
        }

        /// <summary>
        /// Resolved from ServerContext on each access, like the other dependency properties below;
        /// nothing is cached in this class.
        /// </summary>
        private IAdornedImageFactory AdornedImageFactory
        {
            get { return ServerContext.GetDependency<IAdornedImageFactory>(); }
        }
        
        private ITemAcquisitionFactory TemAcquisitionFactory
        {
            get { return ServerContext.GetDependency<ITemAcquisitionFactory>(); }
        }
        
        private IStemAcquisitionFactory StemAcquisitionFactory
        {
            get { return ServerContext.GetDependency<IStemAcquisitionFactory>(); }
        }
        
        private IStemSettingsConverter StemSettingsConverter
        {
            get { return ServerContext.GetDependency<IStemSettingsConverter>(); }
        }
        
        public AdornedImage AcquireStemImage(string scanningDetector, int size, double dwellTime)
        {
            // Wraps the single detector in a one-element list with no segments; FirstOrDefault
            // returns null if the acquisition yields an empty list.
            return AcquireStemImagesAdvanced(new StemAcquisitionSettings(dwellTime, new List<string> { scanningDetector }, null, null, size, StemAcquisitionDefaultSettings.AutoBeamBlankStandardAcquisition)).FirstOrDefault();
        }
        
        public List<AdornedImage> AcquireStemImages(List<string> scanningDetectors, int size, double dwellTime)
        {
            return AcquireStemImagesAdvanced(new StemAcquisitionSettings(dwellTime, scanningDetectors, null, null, size, StemAcquisitionDefaultSettings.AutoBeamBlankStandardAcquisition));
        }
        
        /// <summary>
        /// The segments go in the segment slot and the detector-name list is left null, so only
        /// segment images are requested.
        /// </summary>
        public List<AdornedImage> AcquireStemSegmentImages(List<DetectorSegmentHandle> segments, int size, double dwellTime)
        {
            return AcquireStemImagesAdvanced(new StemAcquisitionSettings(dwellTime, null, segments, null, size, StemAcquisitionDefaultSettings.AutoBeamBlankStandardAcquisition));
        }
        
        public List<AdornedImage> AcquireStemImagesAdvanced(StemAcquisitionSettings settings)
        {
            LogAcquisitionStarted();
            // Converted settings drive both the task and the later split of StemDetectorSettings
            // into whole-detector and segment entries.
            var stemSettings = StemSettingsConverter.ConvertStemSettings(settings);
            // A null dictionary is reported as "No images obtained."; this check sits outside the
            // try, so it keeps its own message.
            var imagesDictionary = ExecuteImageAcquisitionTask(stemSettings) ??
                                   throw new ApplicationServerException("No images obtained.");
            try
            {
                var adornedImages = new List<AdornedImage>();

                // Entries with null Segments produce one whole-detector image each, looked up by
                // detector name.
                var scanningDetectorsWithOnlyAcquisitionOnNoSegments = stemSettings.StemDetectorSettings.Where(s => s.Segments == null).Select(s => s.StemDetector).ToList();
                if (scanningDetectorsWithOnlyAcquisitionOnNoSegments.Any())
                {
                    adornedImages.AddRange(GetImagesFromDetectors(scanningDetectorsWithOnlyAcquisitionOnNoSegments, imagesDictionary));
                }

                // Result order is all whole-detector images first, then segment images; for
                // example, settings [A, B with segments 1 and 2] give [A, B-1, B-2].
                var scanningDetectorsWithAcquisitionOnSegments = stemSettings.StemDetectorSettings.Where(s => s.Segments != null).ToList();
                if (scanningDetectorsWithAcquisitionOnSegments.Any())
                {
                    adornedImages.AddRange(GetImagesFromSegments(scanningDetectorsWithAcquisitionOnSegments, imagesDictionary));
                }

                return adornedImages;    
            }
            catch (Exception)
            {
                // Any exception while selecting or adorning images is replaced by this dwell-time
                // message, including the missing-image exceptions thrown by the helpers, and the
                // original exception is not attached.
                throw new ApplicationServerException("STEM acquisition failed. Possibly caused by insufficient dwell time.");    
            }
        }

        /// <summary>
        /// For each segmented detector, takes one image per segment using the keys from
        /// GetImageKeys and tags each image with the segment name returned by the name converter.
        /// </summary>
        private IEnumerable<AdornedImage> GetImagesFromSegments(IEnumerable<StemDetectorSetting> stemDetectorSettings, IReadOnlyDictionary<string, MicroscopeImage> imagesDictionary)
        {
            var adornedImages = new List<AdornedImage>();
            foreach (var stemDetectorSetting in stemDetectorSettings)
            {
                var imageKeys = GetImageKeys(stemDetectorSetting);
                foreach (var imageKey in imageKeys)
                {
                    // The converter receives a SegmentId built from the key string, and its result
                    // names the segment both in the error message and in the image metadata.
                    var segmentId = ServerContext.GetDependency<IScanningSegmentNameConverter>().ConvertMultiSegmentName(new SegmentId(imageKey));
                    if (!imagesDictionary.ContainsKey(imageKey))
                    {
                        throw new ApplicationServerException($"No image obtained for segment {segmentId}.");
                    }
                    // Each image is disposed right after its adorned image is created.
                    using (var image = imagesDictionary[imageKey])
                    {
                        adornedImages.Add(AdornedImageFactory.CreateAdornedImage(image, new MetadataInjectorOptions(null, null, segmentId.SegmentName)));
                    }
                }
            }
            return adornedImages;
        }
        
        /// <summary>
        /// The keys must match the ones the task put in the dictionary: the ToString form of
        /// SegmentId(detector name, segment), one key per segment in the order of the setting.
        /// </summary>
        private IEnumerable<string> GetImageKeys(StemDetectorSetting stemDetectorSetting)
        {
            return stemDetectorSetting.Segments.Select(segment => new SegmentId(stemDetectorSetting.StemDetector.Name, segment).ToString());
        }

        /// <summary>
        /// A missing detector name throws at once, so no partial list is returned.
        /// </summary>
        private IEnumerable<AdornedImage> GetImagesFromDetectors(IEnumerable<IStemDetector> scanningDetectors,
            IReadOnlyDictionary<string, MicroscopeImage> imagesDictionary)
        {
            var adornedImages = new List<AdornedImage>();
            foreach (var scanningDetector in scanningDetectors)
            {
                if (!imagesDictionary.ContainsKey(scanningDetector.Name))
                {
                    throw new ApplicationServerException($"No image obtained for detector {scanningDetector}.");
                }
                using (var image = imagesDictionary[scanningDetector.Name])
                {
                    adornedImages.Add(AdornedImageFactory.CreateAdornedImage(image, null));
                }
            }        
            return adornedImages;
        }
        
        /// <summary>
        /// Runs a STEM images task from camera name, size and dwell time and returns nothing; any
        /// images the task produces are not collected here.
        /// </summary>
        public void AcquireStemData(string cameraDetector, int size, double dwellTime)
        {
            LogAcquisitionStarted();
            var stemImagesTask = StemAcquisitionFactory.CreateStemImagesTask(cameraDetector, size, dwellTime);
            stemImagesTask.Execute();
        }

        /// <summary>
        /// Runs the task synchronously and returns its ImageDictionary, which the caller checks for
        /// null.
        /// </summary>
        private Dictionary<string, MicroscopeImage> ExecuteImageAcquisitionTask(StemSettings stemSettings)
        {
            var stemImageTask = StemAcquisitionFactory.CreateStemImagesTask(stemSettings);
            try
            {
                stemImageTask.Execute();
            }
            catch (AcquisitionException exception)
            {
                // Only an exact match of this message is mapped to a server exception about the
                // segment combination, with the original kept as the inner exception; any other
                // AcquisitionException is rethrown unchanged by throw, which keeps its stack
                // trace.
                if (exception.Message == "Mixed channel could not be claimed for validation")
                {
                    throw new ApplicationServerException("The server has disallowed acquisition from the selected segment combination.", exception);
                }

                throw;
            }
            return stemImageTask.ImageDictionary;
        }
    }
}
