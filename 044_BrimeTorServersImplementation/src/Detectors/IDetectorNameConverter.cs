/*
 * Converts camera and EDS detector names, including camera names embedded in free text.
 */
namespace BrimeTor.Servers.Implementation.Detectors
{
    public interface IDetectorNameConverter
    {
        string ConvertCameraName(string cameraName);

        string ConvertCameraNameInText(string text);

        string ConvertEdsDetectorName(string edsDetectorName);
    }
}
