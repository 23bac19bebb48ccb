namespace BrimeTor.Clients._TemMicroscope._Service
{
    /// <summary>
    /// Service calls for scanning detectors and the CMOS protector; enabling and disabling take the
    /// same detector name string. WaitUntilCmosProtectorIsNotBlanked blocks the caller.
    /// </summary>
    public interface IInternal
    {       
        /// <summary>
        /// Enables a Scanning mode for a scaning detector
        /// </summary>
        /// <param name="detectorName">The scanning detector to enable</param>
        void EnableScanningDetector(string detectorName);

        /// <summary>
        /// Disables a Scanning mode for a scaning detector
        /// </summary>
        /// <param name="detectorName">The scanning detector to disable</param>
        void DisableScanningDetector(string detectorName);

        /// <summary>
        /// Waits until the CMOS Protector is not blanked.
        /// </summary>
        void WaitUntilCmosProtectorIsNotBlanked();
    }
}
