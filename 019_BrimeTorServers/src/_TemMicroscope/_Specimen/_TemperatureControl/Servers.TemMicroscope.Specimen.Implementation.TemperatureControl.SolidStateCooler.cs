/*
 * Checks the license, then forwards each cooler operation and reading to the ISolidStateCooler
 * interface obtained from ServerContext.MicroscopeUpc. Every public member first calls
 * ThrowIfNotValidLicense for LicenseType.JointPrototype, so without that license no member reaches
 * the cooler. Both the cooler interface and the license checker are looked up again on each access
 * rather than stored.
 */
using System;
using BrimeTor.Upc.Interface;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;

namespace BrimeTor.Servers._TemMicroscope._Specimen._TemperatureControl
{
    /// <summary>
    /// Implementation of the SolidStateCooler object.
    /// </summary>
    internal class SolidStateCoolerImplementation : ImplementationBase, ISolidStateCoolerImplementation
    {
        /// <summary>
        /// Resolved through GetInterface on every use, so each member works with whatever interface
        /// MicroscopeUpc returns at that moment.
        /// </summary>
        private ISolidStateCooler SolidStateCooler
        {
            get
            {
                return ServerContext.MicroscopeUpc.GetInterface<ISolidStateCooler>();
            }
        }

        private ILicenseChecker LicenseChecker 
        {
            get 
            { 
                return ServerContext.GetDependency<ILicenseChecker>(); 
            } 
        }

        public double SpecimenTemperature
        {
            get
            {
                LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
                return SolidStateCooler.SpecimenTemperature;
            }
        }

        public double RemainingCapacity
        {
            get
            {
                LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
                return SolidStateCooler.RemainingCapacity;
            }
        }

        public string ChargingState
        {
            get
            {
                LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
                // The cooler's charging state is converted to a string through EnumConverter, so
                // remote callers receive text rather than the interface's own value.
                return EnumConverter.FromUpcChargingState(SolidStateCooler.ChargingState);
            }
        }

        public void StartTemperatureHold()
        {
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
            SolidStateCooler.StartTemperatureHold();
        }

        public void StopTemperatureHold()
        {
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
            SolidStateCooler.StopTemperatureHold();
        }

        public void StartCooling(double targetSpecimenTemperature)
        {
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
            // The license is checked before the argument, so an unlicensed call fails on the
            // license even with a bad temperature. A target below 0, such as -1, throws
            // ArgumentOutOfRangeException before the cooler is called, while a target such as 20
            // is passed on unchanged.
            if (targetSpecimenTemperature < 0)
            {
                throw new ArgumentOutOfRangeException("targetSpecimenTemperature", 
                                                      "Target temperature must be greater than 0.");
            }
            SolidStateCooler.StartCooling(targetSpecimenTemperature);
        }

        public void StopCooling()
        {
            LicenseChecker.ThrowIfNotValidLicense(LicenseType.JointPrototype);
            SolidStateCooler.StopCooling();
        }
    }
}
