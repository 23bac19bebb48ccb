/*
 * On/off switch for Xl; the zero and default value is Off.
 */
namespace Evbera.Calibrations.Common
{
    public enum XlMode
    {
        Off,
        On
    }
}
