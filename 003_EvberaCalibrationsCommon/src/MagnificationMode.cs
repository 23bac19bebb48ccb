/*
 * Fixed or Free magnification; default-initialized values are Fixed, the zero member.
 */
namespace Evbera.Calibrations.Common
{
    public enum MagnificationMode
    {
        Fixed,
        Free
    }
}
