/*
 * Wraps an IMagnifications so that each call runs with a caller-supplied PublicCallContextData.
 * The context is applied through a CallContextSetting for the length of the forwarded call, and
 * results and exceptions pass through unchanged.
 */
using System;
using System.Collections.Generic;

namespace Evbera.Calibrations.Magnifications
{
    public class ClientMagnificationsWithCallContext
    {
        private IMagnifications client = null;

        /// <summary>
        /// Stored as given, so a null client only fails, with NullReferenceException, when a method
        /// is first called.
        /// </summary>
        public ClientMagnificationsWithCallContext(IMagnifications client)
        {
            this.client = client;
        }

        public Evbera.Calibrations.Common.Version GetSoftwareVersion(Sky.CallContext.PublicCallContextData context)
        {
            // The using block disposes the setting whether the call returns or throws, so the
            // setting ends with the call.
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetSoftwareVersion();
            }
        }

        public Magnification GetMagnification(Evbera.Calibrations.Common.MicroscopeSettings settings, Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetMagnification(settings);
            }
        }

        public List<Magnification> GetMagnifications(Evbera.Calibrations.Common.MicroscopeSettings settings, Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetMagnifications(settings);
            }
        }
    }
}
