/*
 * Creates a pixelating detector configured by detector name, square scan size and dwell time.
 */
using BrimeTor.Servers.Implementation.Detectors;
using Rendario.Applications.Common.Omp.Interface;


namespace BrimeTor.Servers.Implementation.Acquisition
{
    public interface IPixelatingScanFactory
    {
        IPixelatingDetector CreatePixelatingDetector(string pixelatingDetector, int size, double dwellTime);
    }
}
