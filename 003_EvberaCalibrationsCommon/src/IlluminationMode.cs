/*
 * Four illumination choices; None is value zero, so unset values read None.
 */
namespace Evbera.Calibrations.Common
{
    public enum IlluminationMode
    {
        None,
        Parallel,
        Probe,
        Free
    }
}
