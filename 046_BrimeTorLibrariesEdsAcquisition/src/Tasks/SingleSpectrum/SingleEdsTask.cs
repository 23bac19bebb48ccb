/*
 * Runs a single-spectrum EDS acquisition. RunAcquisition inserts the detector if it is retractable
 * and unblanks the beam. It then builds a task and a detector context from the settings and
 * chooses a real-time or live-time stop criterion. These go to the task runner, and the metadata
 * it returns is converted to quantified form. Detector errors surface as InvalidOperationException
 * with a shortened reason.
 */
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions;
using BrimeTor.Libraries.EdsAcquisition.Metadata;
using Rendario.Applications.Common.Omp.Interface;
using System;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum
{
    public class SingleEdsTask : ISingleEdsTask
     {
          private readonly IEdxTaskRunner edxTaskRunner;
          private readonly IMetadataConverter metadataConverter;
          private readonly IOptics optics;

          public SingleEdsTask(IEdxTaskRunner edxTaskRunner, IMetadataConverter metadataConverter, IOptics optics)
          {
               this.edxTaskRunner = edxTaskRunner;
               this.metadataConverter = metadataConverter;
               this.optics = optics;
          }

          public SingleEdsTaskResult RunAcquisition(SingleEdsTaskSettings settings)
          {
               // These two steps run outside the try, so their exceptions propagate unchanged.
               // Only an EdxDetectorException raised by the acquisition itself is converted, and
               // only its cleaned message carries over.
               settings.EdsDetector.InsertIfRetractable();
               optics.UnblankBeamIfBlanked();

               try
               {
                    return RunEdsAcquisitionTask(settings);
               }
               catch (EdxDetectorException ex)
               {
                    throw new InvalidOperationException($"EDS acquisition failed (reason: {CleanErrorMessage(ex.Message)}). Check the state of column valves and the detector.");
               }
          }

          private string CleanErrorMessage(string errorMessage)
          {
               // Keeps only the text after a single ": " separator, so "Timeout: no counts"
               // becomes "no counts". With no separator, or with more than one as in "A: B: C",
               // the whole message is returned.
               var splitted = errorMessage.Split(new[] { ": " }, StringSplitOptions.RemoveEmptyEntries);

               if (splitted.Length != 2)
               {
                    return errorMessage;
               }

               return splitted[1];
          }

          private SingleEdsTaskResult RunEdsAcquisitionTask(SingleEdsTaskSettings settings)
          {
               // The task and context are disposed when this block ends. The spectrum placed in
               // the returned result is disposed later by SingleEdsTaskResult.
               using (var edxTask = settings.EdsDetector.CreateTask())
               using (var superXContext = settings.EdsDetector.CreateContext(settings.Dispersion, settings.ShapingTime))
               {
                    superXContext.SetSegments(settings.DetectorSegmentIds);
                    var stopCriterion = CreateStopCriterion(settings.ExposureTime, settings.ExposureTimeType);
                    var edxTaskRunnerResult = edxTaskRunner.RunTask(edxTask, superXContext, stopCriterion);
                    var metadataQuantified = metadataConverter.ConvertMetadata(edxTaskRunnerResult.Metadata);
                    return new SingleEdsTaskResult(edxTaskRunnerResult.Data, metadataQuantified);
               }
          }

          private IEdxStopCriterion CreateStopCriterion(double exposureTime, ExposureTimeType exposureTimeType)
          {
               // Any ExposureTimeType other than RealTime or LiveTime throws. exposureTime is
               // copied unchanged into the chosen criterion, so LiveTime with 10 gives LiveTime =
               // 10.
               switch (exposureTimeType)
               {
                    case ExposureTimeType.RealTime:
                         return new EdxRealTimeCriterion { RealTime = exposureTime };
                    case ExposureTimeType.LiveTime:
                         return new EdxLiveTimeCriterion { LiveTime = exposureTime };
                    default:
                         throw new NotSupportedException($"Exposure time type '{exposureTimeType}' is not supported.");
               }
          }
     }
}
