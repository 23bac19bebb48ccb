using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    /// <summary>
    /// Centers the beam through UPC and returns the scripting result.
    /// </summary>
    public interface IBeamCentering
    {
        RunBeamCenteringResults Run(RunBeamCenteringSettings settings);
    }
}
