/*
 * Converts between UpcAptExperimentState and the TamsMode enumeration aliased from the mode
 * switcher service, in both directions. The two switches mirror each other, so converting a state
 * to TamsMode and back returns the original value; any value without a case throws
 * NotSupportedException.
 */
using BrimeTor.Upc.Interfaces.Enumerations;

using System;

using TamsMode = TemAPTModeSwitcher.SkyService.TAMSMode;

namespace BrimeTor.Upc.Extensions
{
    internal static class EnumerationConversionExtensions
    {
        public static TamsMode ToTamsMode(this UpcAptExperimentState state)
        {
            // Each of the six states maps to its matching TamsMode member, for example Holo to
            // HOLO; adding a state means adding a case both here and in ToUpcAptExperimentState.
            switch (state)
            {
                case UpcAptExperimentState.Apt:
                    return TamsMode.APT;
                case UpcAptExperimentState.Tem:
                    return TamsMode.TEM;
                case UpcAptExperimentState.LoadableItemExchange:
                    return TamsMode.LoadableItemExchange;
                case UpcAptExperimentState.HvEField:
                    return TamsMode.HvEField;
                case UpcAptExperimentState.Holo:
                    return TamsMode.HOLO;
                case UpcAptExperimentState.Tomo:
                    return TamsMode.TOMO;
                default:
                    throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.");
            }
        }

        public static UpcAptExperimentState ToUpcAptExperimentState(this TamsMode state)
        {
            // Inverse of ToTamsMode; a TamsMode value with no case here throws rather than falling
            // back to a default state.
            switch (state)
            {
                case TamsMode.APT:
                    return UpcAptExperimentState.Apt;
                case TamsMode.TEM:
                    return UpcAptExperimentState.Tem;
                case TamsMode.LoadableItemExchange:
                    return UpcAptExperimentState.LoadableItemExchange;
                case TamsMode.HvEField:
                    return UpcAptExperimentState.HvEField;
                case TamsMode.HOLO:
                    return UpcAptExperimentState.Holo;
                case TamsMode.TOMO:
                    return UpcAptExperimentState.Tomo;
                default:
                    throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.");
            }
        }
    }
}
