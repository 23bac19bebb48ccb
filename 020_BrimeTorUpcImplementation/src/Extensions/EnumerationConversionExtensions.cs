/*
 * Maps the experiment states between UPC and the mode switcher service in both directions, and
 * maps the cooler charging state from IOM to UPC. Each mapping is a fixed table of matching names.
 * Values outside the table throw NotSupportedException instead of falling back to a default, so a
 * new enum member must be added here before it can pass through.
 */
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
        /// Six states are listed here. ToUpcAptExperimentState holds the same pairs in reverse, so
        /// Holo becomes HOLO and converts back to Holo.
        /// </summary>
        public static TAMSMode ToTamsMode(this UpcState state) =>
            state switch
            {
                UpcState.Apt => TAMSMode.APT,
                UpcState.Tem => TAMSMode.TEM,
                UpcState.LoadableItemExchange => TAMSMode.LoadableItemExchange,
                UpcState.HvEField => TAMSMode.HvEField,
                UpcState.Holo => TAMSMode.HOLO,
                UpcState.Tomo => TAMSMode.TOMO,
                _ => throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.")
            };

        public static UpcState ToUpcAptExperimentState(this TAMSMode state) => state switch
        {
            TAMSMode.APT => UpcState.Apt,
            TAMSMode.TEM => UpcState.Tem,
            TAMSMode.LoadableItemExchange => UpcState.LoadableItemExchange,
            TAMSMode.HOLO => UpcState.Holo,
            TAMSMode.HvEField => UpcState.HvEField,
            TAMSMode.TOMO => UpcState.Tomo,
            _ => throw new NotSupportedException($"Atom probe tomography state '{state}' is not supported.")
        };

        /// <summary>
        /// Only the six named charging states convert; for any other value, the IOM value itself
        /// goes into the error message.
        /// </summary>
        public static UpcChargingState ToUpcChargingState(this enChargingState state)
        {
            switch (state)
            {
                case enChargingState.Unspecified: return UpcChargingState.Unspecified;
                case enChargingState.Standby: return UpcChargingState.Standby;
                case enChargingState.Charging: return UpcChargingState.Charging;
                case enChargingState.HoldingTemperature: return UpcChargingState.HoldingTemperature;
                case enChargingState.Discharged: return UpcChargingState.Discharged;
                case enChargingState.Servicing: return UpcChargingState.Servicing;
                default: throw new NotSupportedException($"Solid state cooler state '{state}' is not supported.");
            }
        }
    }
}
