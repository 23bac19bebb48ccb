/*
 * Holds fixed default camera acquisition values: a full readout area, frame combining of 1, and
 * electron counting turned on.
 */
namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition
{
    public static class CameraAcquisitionSettingsDefaults
    {
        public static string FixedReadoutArea => "Full";
        public static int FrameCombining => 1;
        public static bool ElectronCounting => true;
    }
}
