/*
 * Wraps an ICalibrationUtilities so each call runs with caller-supplied context data. Every method
 * opens a CallContextSetting for that data, forwards the call unchanged, and disposes the setting
 * when the call returns or throws.
 */
using System;
using Sky.CallContext;
using Sky.CallContext.Clients;

namespace Evbera.Calibrations.CalibrationUtilities
{
    public class ClientCalibrationUtilitiesWithCallContext
    {
        public ClientCalibrationUtilitiesWithCallContext(Evbera.Calibrations.CalibrationUtilities.ICalibrationUtilities client)
        {
            this.client = client;
        }

        public Evbera.Calibrations.Common.MicroscopeSettings GetCurrentMicroscopeSettings(PublicCallContextData context)
        {
            // The return inside the using block finishes the inner call first; Dispose then runs
            // before control leaves, also when the call throws.
            using (var callContextSetting = new CallContextSetting(context))
            {
                return client.GetCurrentMicroscopeSettings();
            }
        }

        public Evbera.Calibrations.Common.Vector2D GetPhysicalPixelSize(Evbera.Calibrations.Common.MicroscopeSettings settings, PublicCallContextData context)
        {
            using (var callContextSetting = new CallContextSetting(context))
            {
                return client.GetPhysicalPixelSize(settings);
            }
        }

        public Evbera.Calibrations.Common.Version GetSoftwareVersion(PublicCallContextData context)
        {
            using (var callContextSetting = new CallContextSetting(context))
            {
                return client.GetSoftwareVersion();
            }
        }

        private Evbera.Calibrations.CalibrationUtilities.ICalibrationUtilities client;
    }
}
