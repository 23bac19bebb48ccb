/*
 * Acquires a raster-scan stream of EDS and STEM data. RunAcquisition inserts the EDS and STEM
 * detectors, unblanks the beam and creates a raster scan task. It builds one EDS context plus STEM
 * contexts, one per named segment, and the stream runner uses them to collect a compressed
 * spectrum image and STEM images. Metadata is then converted to quantified form, and STEM images
 * are cropped to the scan area if one is set. The scan task, contexts and runner filters all go
 * onto one disposable stack owned by this object, so they stay alive until Dispose.
 */
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.EdsAcquisition.Imaging;
using BrimeTor.Libraries.EdsAcquisition.Metadata;
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using BrimeTor.Libraries.EdsAcquisition.Scan;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Imaging;
using Rendario.Imaging.gen.Spectrum;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Stream
{
     public class EdsStreamTask : IEdsStreamTask, IDisposable
     {
          private readonly IScanTaskFactory scanTaskFactory;
          private readonly IEdsStreamTaskRunner edsStreamTaskRunner;
          private readonly IMetadataConverter metadataConverter;
          private readonly IOptics optics;
          private readonly IRawImageProcessing rawImageProcessing;
          private readonly IMarshalWrapper marshalWrapper;
          /// <summary>
          /// This stack is shared across calls to RunAcquisition. A second run pushes more objects
          /// onto it and replaces Result without disposing the earlier one.
          /// </summary>
          private readonly IDisposableStack disposableStack;

          public EdsStreamTask(IScanTaskFactory scanTaskFactory,
                    IEdsStreamTaskRunner edsStreamTaskRunner,
                    IMetadataConverter metadataConverter,
                    IOptics optics,
                    IRawImageProcessing rawImageProcessing,
                    IMarshalWrapper marshalWrapper)
          {
               this.scanTaskFactory = scanTaskFactory;
               this.edsStreamTaskRunner = edsStreamTaskRunner;
               this.metadataConverter = metadataConverter;
               this.optics = optics;
               this.rawImageProcessing = rawImageProcessing;
               this.marshalWrapper = marshalWrapper;

               disposableStack = new DisposableStack(marshalWrapper);
          }

          public void Dispose()
          {
               disposableStack.Dispose();
          }

          public void RunAcquisition(EdsStreamTaskSettings settings)
          {
               PrepareForAcquisition(settings);

               var rasterScanTask = scanTaskFactory.CreateRasterScanTask(settings.Size, settings.RectangleScanArea, settings.DwellTime, settings.NumberOfFrames, disposableStack);

               var (superXcontext, stemContexts) = CreateDetectorContexts(settings);

               var edsStreamTaskRunnerResult = edsStreamTaskRunner.RunTask(rasterScanTask, superXcontext, stemContexts, disposableStack);

               // Only the metadata is converted here. The compressed spectrum image is passed on
               // uncropped even when RectangleScanArea is set.
               var compressedSpectrum = new DataWithMetadata<ICompressedSpectrumImage, IMetadataQuantified>(
                    edsStreamTaskRunnerResult.CompressedSpectrum.Data,
                    metadataConverter.ConvertMetadata(edsStreamTaskRunnerResult.CompressedSpectrum.Metadata));

               // ToList runs the crop and conversion immediately. The images keep the runner's
               // order, which follows the flattened STEM settings.
               var stemImages = edsStreamTaskRunnerResult.StemImages
                    .Select(stemImage => new DataWithMetadata<RawImage, IMetadataQuantified>(
                         CropImageIfNeeded(stemImage.Data, settings.RectangleScanArea),
                         metadataConverter.ConvertMetadata(stemImage.Metadata)))
                    .ToList();

               Result = new EdsStreamTaskResult(compressedSpectrum, stemImages, marshalWrapper);
          }

          /// <summary>
          /// Null until a run finishes. If RunAcquisition throws, Result keeps its earlier value.
          /// </summary>
          public EdsStreamTaskResult Result { get; private set; }

          private void PrepareForAcquisition(EdsStreamTaskSettings settings)
          {
               settings.EdsDetector.InsertIfRetractable();

               // Walks the unflattened settings, so a detector listed with several segments is
               // inserted once.
               foreach (var stemDetectorSetting in settings.StemDetectorSettings)
               {
                    stemDetectorSetting.StemDetector.InsertIfRetractable();
               }

               optics.UnblankBeamIfBlanked();
          }

          private (ISuperXDetectorContext superXContext, IReadOnlyList<IStemDetectorContext> stemContexts) CreateDetectorContexts(EdsStreamTaskSettings settings)
          {
               var superXContext = settings.EdsDetector.CreateContext(settings.Dispersion, settings.ShapingTime);
               superXContext.SetSegments(settings.EdsDetectorSegmentIds);
               disposableStack.Push(superXContext);

               var stemContexts = CreateStemContexts(settings);
               foreach (var stemContext in stemContexts)
               {
                    // Every STEM context is set to 8-bit depth, whatever the settings say.
                    stemContext.BitDepth = StemDetectorBitDepth.Depth8Bit;
                    disposableStack.Push(stemContext);
               }

               return (superXContext, stemContexts);
          }

          private static IReadOnlyList<IStemDetectorContext> CreateStemContexts(EdsStreamTaskSettings settings)
          {
               // Works on flattened settings. A detector listed with segments ["A", "B"] yields
               // two contexts, one per segment. An empty segment list yields none, and null
               // segments give a plain context for the whole detector.
               return settings.FlattenStemDetectorSettings().Select(stemDetectorSetting =>
                    stemDetectorSetting.Segments != null
                         ? CreateMultiSegmentStemContext(stemDetectorSetting)
                         : stemDetectorSetting.StemDetector.CreateContext()).ToList();
          }

          private static IStemDetectorContext CreateMultiSegmentStemContext(StemDetectorSetting stemDetectorSetting)
          {
               // Throws when segments are given for a detector that does not implement
               // IMultiSegmentStemDetector.
               if (stemDetectorSetting.StemDetector is not IMultiSegmentStemDetector multiSegmentStemDetector)
               {
                    throw new InvalidOperationException("Segments can't be specified no non-segmented detectors.");
               }

               // Single succeeds because flattening leaves exactly one segment per setting. A name
               // that matches no segment leaves every segment disabled.
               var segmentName = stemDetectorSetting.Segments.Single();
               var multiSegmentContext = multiSegmentStemDetector.CreateMultiSegmentContext();

               foreach (var segmentContext in multiSegmentContext.SegmentContexts)
               {
                    if (segmentName == segmentContext.Name)
                    {
                         segmentContext.Enable();
                    }
                    else
                    {
                         segmentContext.Disable();
                    }
               }

               return multiSegmentContext;
          }

          /// <summary>
          /// A null area returns the image as it is. Otherwise the image is cropped to the same
          /// rectangle that was given to the raster scan task.
          /// </summary>
          private RawImage CropImageIfNeeded(RawImage rawImage, RectangleF? rectangleScanArea)
          {
               if (rectangleScanArea != null)
               {
                    return rawImageProcessing.CropImage(rawImage, rectangleScanArea.Value);
               }

               return rawImage;
          }
     }
}
