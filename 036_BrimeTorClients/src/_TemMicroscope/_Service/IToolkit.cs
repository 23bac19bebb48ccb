/*
 * Matches a template image against an image and returns an ImageMatch.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Clients._TemMicroscope._Service
{
    public interface IToolkit
    {
        ImageMatch MatchTemplate(AdornedImage image, AdornedImage templateImage);
    }
}
