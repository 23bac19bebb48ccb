/*
 * Micro or Nano probe setting; the zero and default value is Micro.
 */
namespace Evbera.Calibrations.Common
{
    public enum ProbeMode
    {
        Micro,
        Nano
    }
}
