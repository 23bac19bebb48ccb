/*
 * SetImage supplies an AdornedImage, while ResetImage takes no argument.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Service
{
    public interface IOffline
    {
        void SetImage(AdornedImage image);
        void ResetImage();
    }
}
