/*
 * Wraps an IGainReference so that each call runs with a given PublicCallContextData: every method
 * opens a CallContextSetting for the context, forwards to the same-named method of the wrapped
 * client and disposes the setting when the call returns or throws. The wrapper holds no state
 * besides the client, and the constructor stores it without checks.
 */
using Evbera.AutoStar.Common;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.CallContext;
using Sky.CallContext.Clients;
using System;

namespace Evbera.AutoStar.GainReference
{
    public class ClientGainReferenceWithCallContext
    {
        private IGainReference client;

        public ClientGainReferenceWithCallContext(IGainReference client)
        {
            this.client = client;
        }

        public void SetSettings(Settings settings, PublicCallContextData context)
        {
            // Dispose runs even when the forwarded call throws.
            using (new CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }

        public Settings GetSettings(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                // Returning inside the using block still disposes the setting, after the result
                // has been computed.
                return client.GetSettings();
            }
        }

        public Settings GetDefaultSettings(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                return client.GetDefaultSettings();
            }
        }

        public Result GetResult(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                return client.GetResult();
            }
        }

        public DiagnosticDataSettings GetDiagnosticDataSettings(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                return client.GetDiagnosticDataSettings();
            }
        }

        public void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings, PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                client.SetDiagnosticDataSettings(diagnosticDataSettings);
            }
        }

        /// <summary>
        /// Only the Task call itself runs under the context; later use of the returned ITask
        /// happens outside it.
        /// </summary>
        public ITask Task(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                return client.Task();
            }
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                return client.GetSoftwareVersion();
            }
        }
    }
}
