/*
 * Wraps an ICustomMagnificationCalibration so that each of its four calibration operations can be
 * called with a PublicCallContextData supplied by the caller. Each method builds a
 * CallContextSetting from that data and forwards to the wrapped client with the same arguments.
 * The setting is disposed when the call returns or throws. Nothing is returned, caught or
 * translated here.
 */
using System;
using Sky.CallContext;
using Sky.CallContext.Clients;

namespace Evbera.Calibrations.CustomMagnificationCalibration
{
    public class ClientCustomMagnificationCalibrationWithCallContext
    {
        private ICustomMagnificationCalibration client;

        public ClientCustomMagnificationCalibrationWithCallContext(ICustomMagnificationCalibration client)
        {
            this.client = client;
        }

        public void AdjustCustomMagnificationCalibration(System.Double correctionFactor, PublicCallContextData context)
        {
            // The using block keeps the setting alive only for the forwarded call, and its
            // disposal runs even when the client throws.
            using (new CallContextSetting(context))
            {
                this.client.AdjustCustomMagnificationCalibration(correctionFactor);
            }
        }

        public void DeleteCustomMagnificationCalibration(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                this.client.DeleteCustomMagnificationCalibration();
            }
        }

        public void ResetCustomMagnificationCalibration(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                this.client.ResetCustomMagnificationCalibration();
            }
        }

        public void RestoreCustomMagnificationCalibration(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                this.client.RestoreCustomMagnificationCalibration();
            }
        }
}
}
