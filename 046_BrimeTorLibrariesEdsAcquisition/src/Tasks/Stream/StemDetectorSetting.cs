/*
 * Pairs a STEM detector with optional segment names. Null means the whole detector, while a list
 * is expanded into one context per named segment.
 */
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Stream
{
    public class StemDetectorSetting
    {
          public StemDetectorSetting(IStemDetector stemDetector, IReadOnlyList<string>? segments = null)
          {
               StemDetector = stemDetector;
               Segments = segments;
          }

          public IStemDetector StemDetector { get; }
          public IReadOnlyList<string>? Segments { get; }
    }
}
