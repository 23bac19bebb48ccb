using BrimeTor.Upc.Interfaces.Enumerations;

using System;

using TamsMode = TemAPTModeSwitcher.SkyService.TAMSMode;

namespace BrimeTor.Upc.Extensions
{
    /// <summary>
    /// Maps atom probe experiment states both ways; the two switches must stay symmetric so a round
    /// trip returns the same value.
    /// </summary>
    internal static class EnumerationConversionExtensions
    {
        public static TamsMode ToTamsMode(this UpcAptExperimentState state)
        {
            switch (state)
            {
                case UpcAptExperimentState.Apply:
                    return TamsMode.TAMS_MODE_APPLY;
                case UpcAptExperimentState.Finish:
                    return TamsMode.TAMS_MODE_FINISH;
                case UpcAptExperimentState.Prepare:
                    return TamsMode.TAMS_MODE_PREPARE;
                case UpcAptExperimentState.Stop:
                    return TamsMode.TAMS_MODE_STOP;
                case UpcAptExperimentState.Abort:
                    return TamsMode.TAMS_MODE_ABORT;
                // Unknown is passed through as a real mode rather than rejected.
                case UpcAptExperimentState.Unknown:
                    return TamsMode.TAMS_MODE_UNKNOWN;
                default:
                    throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.");
            }
        }

        public static UpcAptExperimentState ToUpcAptExperimentState(this TamsMode state)
        {
            switch (state)
            {
                case TamsMode.TAMS_MODE_APPLY:
                    return UpcAptExperimentState.Apply;
                case TamsMode.TAMS_MODE_FINISH:
                    return UpcAptExperimentState.Finish;
                case TamsMode.TAMS_MODE_PREPARE:
                    return UpcAptExperimentState.Prepare;
                case TamsMode.TAMS_MODE_STOP:
                    return UpcAptExperimentState.Stop;
                case TamsMode.TAMS_MODE_ABORT:
                    return UpcAptExperimentState.Abort;
                case TamsMode.TAMS_MODE_UNKNOWN:
                    return UpcAptExperimentState.Unknown;
                default:
                    // Only reached for mode values this switch does not list, such as ones added
                    // to the service later.
                    throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.");
            }
        }
    }
}
