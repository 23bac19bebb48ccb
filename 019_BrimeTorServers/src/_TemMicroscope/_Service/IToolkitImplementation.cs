using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    /// <summary>
    /// Contract for the toolkit calls.
    /// </summary>
    internal interface IToolkitImplementation
    {
        #region Public interface
        ImageMatch MatchTemplate(AdornedImage image, AdornedImage templateImage);
        #endregion
    }
}
