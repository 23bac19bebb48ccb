/*
 * Default auto beam blanking: on for standard STEM acquisitions, off for advanced ones.
 */
namespace BrimeTor.Servers.Implementation.Acquisition
{
    public static class StemAcquisitionDefaultSettings
    {
        public static bool AutoBeamBlankStandardAcquisition => true;
        public static bool AutoBeamBlankAdvancedAcquisition => false;
    }
}
