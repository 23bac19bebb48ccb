/*
 * Lists the available scanning, camera and EDS detectors by name and hands out handles that hold
 * only the name, resolving each provider from ServerContext per call. Both the EDS list and the
 * EDS handle first require a valid Analytical license.
 */
using System.Collections.Generic;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope
{
    internal class DetectorsImplementation : ImplementationBase, IDetectorsImplementation
    {
        public List<string> ScanningDetectors
        {
            get
            {
                return ServerContext.GetDependency<IScanningDetectorProvider>().ScanningDetectorNames;
            }
        }
        
        public List<string> CameraDetectors
        {
            get
            {
                return ServerContext.GetDependency<ICameraProvider>().CameraNames;
            }
        }

        public List<string> EdsDetectors
        {
            get
            {
                // The license check runs before the provider is resolved, so an invalid license
                // throws without listing anything.
                ServerContext.GetDependency<ILicenseChecker>().ThrowIfNotValidLicense(LicenseType.Analytical);
                return ServerContext.GetDependency<IEdsDetectorProvider>().EdsDetectorNames;
            }
        }
        
        public ScanningDetectorHandle GetScanningDetector(string detectorName)
        {
            // The provider is queried with the name before the handle is built, but its return
            // value is not kept; the handle holds only the name.
            ServerContext.GetDependency<IScanningDetectorProvider>().GetScanningDetector(detectorName);
            return new ScanningDetectorHandle(detectorName);
        }
        
        public CameraDetectorHandle GetCameraDetector(string detectorName)
        {
            ServerContext.GetDependency<ICameraProvider>().GetCamera(detectorName);
            return new CameraDetectorHandle(detectorName);
        }

        public EdsDetectorHandle GetEdsDetector(string detectorName)
        {
            // The license is checked before the provider lookup and before the handle is created.
            ServerContext.GetDependency<ILicenseChecker>().ThrowIfNotValidLicense(LicenseType.Analytical);
            ServerContext.GetDependency<IEdsDetectorProvider>().GetEdsDetector(detectorName);
            return new EdsDetectorHandle(detectorName);
        }
    }
}
