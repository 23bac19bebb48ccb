/*
 * Three objective choices; LM is value zero and thus the default.
 */
namespace Evbera.Calibrations.Common
{
    public enum ObjectiveMode
    {
        LM,
        HM,
        Lorentz
    }
}
