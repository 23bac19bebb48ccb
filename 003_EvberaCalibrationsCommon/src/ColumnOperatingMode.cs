/*
 * Two-value column operation switch; Tem is value zero, so default.
 */
namespace Evbera.Calibrations.Common
{
    public enum ColumnOperatingMode
    {
        Tem,
        Stem
    }
}
