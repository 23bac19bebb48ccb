namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors
{
    public interface IDetectorNameConverter
    {
        /// <summary>
        /// Translates camera and EDS detector names between naming schemes.
        /// </summary>
        string ConvertCameraName(string cameraName);

        string ConvertEdsDetectorName(string edsDetectorName);
    }
}
