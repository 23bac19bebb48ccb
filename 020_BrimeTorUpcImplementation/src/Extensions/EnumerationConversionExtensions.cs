using System;
using TemAPTModeSwitcher.SkyService;
using IomTemperatureCompartmentRCW;
using UpcChargingState = BrimeTor.Upc.Interface.Enumerations.ChargingState;
using UpcState = BrimeTor.Upc.Interface.Enumerations.UpcAptExperimentState;

namespace BrimeTor.Upc.Implementation.Extensions
{
    internal static class EnumerationConversionExtensions
    {
        /// <summary>
        /// Each experiment state maps to exactly one mode, and any value without an entry throws.
        /// </summary>
        public static TAMSMode ToTamsMode(this UpcState state) =>
            state switch
            {
                UpcState.Dld => TAMSMode.TAMS_MODE_DLD,
                UpcState.Imaging => TAMSMode.TAMS_MODE_IMAGING,
                UpcState.Low => TAMSMode.TAMS_MODE_LOW,
                UpcState.Straight => TAMSMode.TAMS_MODE_STRAIGHT,
                UpcState.Highest => TAMSMode.TAMS_MODE_HIGHEST,
                UpcState.F80Dld => TAMSMode.TAMS_MODE_F80_DLD,
                _ => throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.")
            };

        /// <summary>
        /// Inverse of ToTamsMode; adding a state means updating both switches so the round trip
        /// still holds.
        /// </summary>
        public static UpcState ToUpcAptExperimentState(this TAMSMode state) => state switch
        {
            TAMSMode.TAMS_MODE_DLD => UpcState.Dld,
            TAMSMode.TAMS_MODE_IMAGING => UpcState.Imaging,
            TAMSMode.TAMS_MODE_LOW => UpcState.Low,
            TAMSMode.TAMS_MODE_HIGHEST => UpcState.Highest,
            TAMSMode.TAMS_MODE_STRAIGHT => UpcState.Straight,
            TAMSMode.TAMS_MODE_F80_DLD => UpcState.F80Dld,
            _ => throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.")
        };

        /// <summary>
        /// Six states map one-to-one by name; any other value throws NotSupportedException.
        /// </summary>
        public static UpcChargingState ToUpcChargingState(this enChargingState state)
        {
            switch (state)
            {
                case enChargingState.Active: return UpcChargingState.Active;
                case enChargingState.Transient: return UpcChargingState.Transient;
                case enChargingState.Locked: return UpcChargingState.Locked;
                case enChargingState.Inhibited: return UpcChargingState.Inhibited;
                case enChargingState.Forced: return UpcChargingState.Forced;
                case enChargingState.Stopped: return UpcChargingState.Stopped;
                default: throw new NotSupportedException($"Solid state cooler state '{state}' is not supported.");
            }
        }
    }
}
