/*
 * Declares internal service calls that enable or disable a scanning detector by name, and a call
 * that waits until the CMOS protector is not blanked.
 */
namespace BrimeTor.Servers._TemMicroscope._Service
{
    /// <summary>
    /// Contract for the internal calls.
    /// </summary>
    internal interface IInternalImplementation
    {
        #region Public interface
        void EnableScanningDetector(string detectorName);

        void DisableScanningDetector(string detectorName);

        void WaitUntilCmosProtectorIsNotBlanked();
        #endregion
    }
}
