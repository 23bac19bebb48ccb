/*
 * Declares the acquisition calls a client offers. STEM images can be taken from one named
 * detector, a list of names, a list of detector segments or a settings object. Camera images can
 * be taken singly or as a series with a length argument. Every method returns AdornedImage values
 * except AcquireStemData.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Common.CSharp;
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Clients.TemMicroscope.DynamicObjects.Proxies;

namespace BrimeTor.Clients._TemMicroscope
{
    public interface IAcquisition
    {
        AdornedImage AcquireStemImage(string scanningDetector,int size,double dwellTime);
        List<AdornedImage> AcquireStemImages(List<string> scanningDetectors,int size,double dwellTime);
        List<AdornedImage> AcquireStemSegmentImages(List<DetectorSegment> detectorSegments,int size,double dwellTime);
        List<AdornedImage> AcquireStemImagesAdvanced(StemAcquisitionSettings settings);
        AdornedImage AcquireCameraImage(string cameraDetector,int size,double exposureTime);
        AdornedImage AcquireCameraImageAdvanced(CameraAcquisitionSettings settings);
        List<AdornedImage> AcquireCameraSeries(string cameraDetector,int size,double exposureTime,int length);
        List<AdornedImage> AcquireCameraSeriesAdvanced(CameraAcquisitionSettings settings,int length);
        /// <summary>
        /// Takes a camera detector name and returns void, so no result comes back through this
        /// call.
        /// </summary>
        void AcquireStemData(string cameraDetector,int size,double dwellTime);
    }
}
