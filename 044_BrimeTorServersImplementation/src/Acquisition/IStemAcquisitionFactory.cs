/*
 * Creates STEM image tasks: a single-detector task from name, size and dwell time, or a
 * multi-detector task from StemSettings or a pixelating detector name.
 */
using Rendario.Applications.Common.Tasks;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public interface IStemAcquisitionFactory
    {
        IAcquireStemImageTask CreateStemImageTask(string scanningDetector, int size, double dwellTime);
        IAcquireStemImageFromMultipleDetectorsTask CreateStemImagesTask(StemSettings stemSettings);
        IAcquireStemImageFromMultipleDetectorsTask CreateStemImagesTask(string pixelatingDetector, int size, double dwellTime);
    }
}
