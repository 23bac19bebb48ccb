using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    /// <summary>
    /// Centers an aperture mechanism through UPC and returns the scripting result.
    /// </summary>
    public interface IApertureCentering
    {
        RunApertureCenteringResults Run(RunApertureCenteringSettings settings);
    }
}
