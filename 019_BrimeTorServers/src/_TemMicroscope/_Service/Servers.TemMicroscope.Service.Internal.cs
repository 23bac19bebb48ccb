/*
 * Provides internal server operations: switching a named scanning detector on or off, and blocking
 * until the CMOS protector reports NotBlanked. Every member reaches its hardware and settings
 * through ServerContext. The protector, the configuration service and the detector provider are
 * looked up again on each call rather than stored in fields.
 */
using Rendario.Applications.Common.Omp.Interface;

using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;
using BrimeTor.TemCommon.Tools;
using BrimeTor.Servers.Implementation.Detectors;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    internal class InternalImplementation : ImplementationBase
                                           ,IInternalImplementation
    {
        private ICmosProtector CmosProtector
        {
            get
            {
                return ServerContext.MicroscopeOmp.CmosProtector;
            }
        }

        private IConfigurationService ConfigurationService
        {
            get
            {
                return ServerContext.ConfigurationService;
            }
        }

        public void EnableScanningDetector(string detectorName)
        {
            GetScanningDetector(detectorName).Enable();
        }

        public void DisableScanningDetector(string detectorName)
        {
            GetScanningDetector(detectorName).Disable();
        }

        /// <summary>
        /// Enable and Disable both go through this lookup, so both act on whatever detector the
        /// IScanningDetectorProvider dependency returns for the same name.
        /// </summary>
        private IStemDetector GetScanningDetector(string detectorName)
        {
            return ServerContext.GetDependency<IScanningDetectorProvider>().GetScanningDetector(detectorName);
        }

        public void WaitUntilCmosProtectorIsNotBlanked()
        {
            bool is_not_blanked = Retry.RetryUntil(() => CmosProtector.GetState() == 
                                                            CmosProtectorState.NotBlanked, 
                                                   ConfigurationService.CmosProtectorStateTimeout);

            // A false result from RetryUntil means NotBlanked was not seen within
            // ConfigurationService.CmosProtectorStateTimeout. That case becomes an
            // ApplicationServerException, so a normal return means the NotBlanked state was
            // observed.
            if (!is_not_blanked)
            {
                throw new ApplicationServerException("Cmos protector state timeout.");
            }
        }
    }
}
