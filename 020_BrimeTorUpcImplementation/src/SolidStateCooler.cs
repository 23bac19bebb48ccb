/*
 * Drives a solid-state specimen cooler through a temperature-system connection opened in the
 * constructor. The compartment named "Cooler" is looked up lazily and cached once found. Every
 * operation goes through that compartment and throws NotSupportedException when no such
 * compartment exists. Cooling and temperature hold are control actions on the compartment's
 * regulator, and each is checked for availability before Start or Abort, with the reported causes
 * put into the exception message.
 */
using BrimeTor.ComUtilities.Extensions;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using IomTemperatureCompartmentRCW;
using System;
using System.Linq;

namespace BrimeTor.Upc.Implementation
{
    /// <inheritdoc/>
    public class SolidStateCooler : ISolidStateCooler
    {
        private const string SpecimenTemperatureIdentifier = "CompuStage holder tip";

        private const string CoolerName = "Cooler";

        private readonly IOM.ITemperatureSystemIomConnection connection;

        /// <summary>
        /// This stays null until a compartment named CoolerName is found, so a missing cooler is
        /// searched for again on every access.
        /// </summary>
        private ICompartment3 cooler;

        /// <inheritdoc />
        public SolidStateCooler()
        {
            connection = new IOM.TemperatureSystemIomConnectionClass();
            // Connecting happens in the constructor, so creating the object already needs the
            // temperature system, and every later access uses this connection.
            connection.Connect();
        }

        private ICompartment3 Cooler
        {
            get
            {
                // ??= assigns only when the field is null, so the compartment list is not read
                // again after the first successful lookup. FirstOrDefault yields null if no
                // compartment is named exactly "Cooler".
                cooler ??= connection.TemperatureSystem.As<IomTemperatureSystemRCW.ITemperatureSystem>().GetCompartments().Cast<ICompartment3>().FirstOrDefault(compartment => compartment.Name == CoolerName);
                return cooler ?? throw new NotSupportedException("Solid state cooler not available.");
            }
        }

        private ITemperatureRegulator TemperatureRegulator => Cooler.TemperatureRegulator.As<ITemperatureRegulator>();

        /// <inheritdoc />
        public bool Available
        {
            get
            {
                try
                {
                    // The getter never yields null: it either returns the compartment or throws
                    // NotSupportedException, which becomes false here.
                    return Cooler != null;
                }
                catch (NotSupportedException)
                {
                    return false;
                }
            }
        }
        
        /// <inheritdoc />
        public double SpecimenTemperature
        {
            get
            {
                var info = Cooler.Info.As<ICompartmentInfo2>();
                // If no measurement is named exactly SpecimenTemperatureIdentifier, the property
                // throws rather than returning a value.
                var specimenTemperature = info.GetTemperatures().Cast<ITemperatureMeasurement2>().FirstOrDefault(temperature => temperature.Name == SpecimenTemperatureIdentifier);
                if (specimenTemperature == null)
                {
                    throw new NotSupportedException("Specimen temperature not available.");
                }

                return specimenTemperature.GetTemperature();
            }
        }

        /// <inheritdoc />
        public double RemainingCapacity => Cooler.ChargingLevel.As<IChargingLevel>().GetChargingLevel;

        /// <inheritdoc />
        public ChargingState ChargingState => Cooler.ChargingState.As<IChargingState>().ChargingState.ToUpcChargingState();

        /// <inheritdoc />
        /// <param name="targetTemperature"> temperature value [-K]</param>
        public void StartCooling(double targetTemperature)
        {
            var controlAction = TemperatureRegulator.GoToSpecificTemperatureAction.As<IGoToSpecificTemperatureAction>();
            CheckGoToTemperatureAvailable(controlAction);
            // Availability is checked first, so an unavailable action fails with its causes
            // instead of being started.
            controlAction.Start(targetTemperature);
        }

        /// <inheritdoc />
        public void StopCooling()
        {
            var controlAction = TemperatureRegulator.GoToSpecificTemperatureAction.As<IGoToSpecificTemperatureAction>();
            CheckGoToTemperatureAvailable(controlAction);
            // Stopping aborts the same go-to-temperature action that StartCooling starts, and it
            // goes through the same availability check.
            controlAction.Abort();
        }

        /// <inheritdoc />
        public void StartTemperatureHold()
        {
            var controlAction = TemperatureRegulator.HoldTemperatureAction.As<IControlAction2>();
            TemperatureHoldAvailable(controlAction);
            controlAction.Start();
        }

        /// <inheritdoc />
        public void StopTemperatureHold()
        {
            var controlAction = TemperatureRegulator.HoldTemperatureAction.As<IControlAction2>();
            TemperatureHoldAvailable(controlAction);
            controlAction.Abort();
        }

        private static void CheckGoToTemperatureAvailable(IGoToSpecificTemperatureAction action)
        {
            if (!action.IsAvailable().available)
            {
                string notAvailableCauses = GetNotAvailableCauses(action.IsAvailable().notAvailableCauses);
                throw new NotSupportedException("Go to temperature is not available " + notAvailableCauses);
            }
        }

        private static void TemperatureHoldAvailable(IControlAction2 action)
        {
            if (!action.IsAvailable().available)
            {
                string notAvailableCauses = GetNotAvailableCauses(action.IsAvailable().notAvailableCauses);
                throw new NotSupportedException("Temperature hold is not available. " + notAvailableCauses);
            }
        }

        private static string GetNotAvailableCauses(CauseInfo[] causeInfos)
        {
            // The causes are joined with ", ", so descriptions "A" and "B" give "A, B" and an
            // empty array gives an empty string.
            return string.Join(", ", causeInfos.Select(cause => cause.causeDescription));
        }
    }
}
