/*
 * Lists the image acquisition operations: STEM images from one or more named scanning detectors or
 * detector segments, camera images and series, and a STEM data call that returns nothing. Each
 * simple form takes a size and a dwell or exposure time, while each Advanced form takes a settings
 * object in place of size and time.
 */
using System.Collections.Generic;

using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope
{
    internal interface IAcquisitionImplementation
    {
        #region Public interface
        AdornedImage AcquireStemImage(string scanningDetector, int size, double dwellTime);

        List<AdornedImage> AcquireStemImages(List<string> scanningDetectors, int size, double dwellTime);

        List<AdornedImage> AcquireStemSegmentImages(List<DetectorSegmentHandle> detectorSegments, int size, double dwellTime);

        List<AdornedImage> AcquireStemImagesAdvanced(StemAcquisitionSettings settings);

        AdornedImage AcquireCameraImage(string cameraDetector, int size, double exposureTime);

        AdornedImage AcquireCameraImageAdvanced(CameraAcquisitionSettings settings);

        List<AdornedImage> AcquireCameraSeries(string cameraDetector, int size, double exposureTime, int length);

        List<AdornedImage> AcquireCameraSeriesAdvanced(CameraAcquisitionSettings settings, int length);

        void AcquireStemData(string cameraDetector, int size, double dwellTime);
        #endregion Public interface
    }
}
