/*
 * Immutable inputs for a stream acquisition. They cover the STEM detector settings, the EDS
 * detector with its dispersion, shaping time and optional segment ids, and the raster parameters.
 * The raster parameters are size, frame count, dwell time and an optional scan rectangle, which is
 * also used to crop the STEM images.
 */
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Drawing;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Stream
{
     public class EdsStreamTaskSettings
     {
          public EdsStreamTaskSettings(IReadOnlyList<StemDetectorSetting> stemDetectorSettings,
               ISuperXDetector edsDetector,
               double dispersion, double shapingTime, double dwellTime,
               int numberOfFrames, int size,
               RectangleF? rectangleScanArea = null,
               IReadOnlyList<int>? edsDetectorSegmentIds = null)
          {
               StemDetectorSettings = stemDetectorSettings;
               EdsDetector = edsDetector;
               Dispersion = dispersion;
               ShapingTime = shapingTime;
               DwellTime = dwellTime;
               NumberOfFrames = numberOfFrames;
               Size = size;
               RectangleScanArea = rectangleScanArea;
               EdsDetectorSegmentIds = edsDetectorSegmentIds;
          }
          public IReadOnlyList<StemDetectorSetting> StemDetectorSettings { get; }
          public ISuperXDetector EdsDetector { get; }

          public double Dispersion { get; }
          public double ShapingTime { get; }

          public double DwellTime { get; }
          public int NumberOfFrames { get; }

          public int Size { get; }
          public RectangleF? RectangleScanArea { get; }

          public IReadOnlyList<int>? EdsDetectorSegmentIds { get; }


          /// <summary>
          /// Lazily yields entries in input order. A setting with segments ["A", "B"] becomes two
          /// settings for the same detector, one with ["A"] and one with ["B"]. Null segments pass
          /// through unchanged, and an empty segment list yields nothing.
          /// </summary>
          public IEnumerable<StemDetectorSetting> FlattenStemDetectorSettings()
          {
               foreach (var stemDetectorSetting in StemDetectorSettings)
               {
                    if (stemDetectorSetting.Segments != null)
                    {
                         foreach (var segment in stemDetectorSetting.Segments)
                         {
                              yield return new StemDetectorSetting(stemDetectorSetting.StemDetector, new List<string> { segment });
                         }

                         // Skips the yield below so that a segmented setting is not also returned
                         // whole.
                         continue;
                    }

                    yield return stemDetectorSetting;
               }
          }
     }
}
