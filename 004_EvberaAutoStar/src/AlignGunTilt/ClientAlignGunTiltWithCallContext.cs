/*
 * Wraps an IAlignGunTilt so that each call runs with caller-supplied call context data. Every
 * method sets the context, forwards the call to the wrapped client with the same arguments, and
 * returns its result unchanged.
 */
using System;
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Rpc;

namespace Evbera.AutoStar.AlignGunTilt
{
    public class ClientAlignGunTiltWithCallContext
    {
        /// <summary>
        /// The wrapped client; every call is forwarded to it, whatever IAlignGunTilt implementation
        /// it is.
        /// </summary>
        private IAlignGunTilt client;

        /// <summary>
        /// The client is stored as given; a null client is not checked here and would only surface
        /// as a NullReferenceException at the first call.
        /// </summary>
        public ClientAlignGunTiltWithCallContext(IAlignGunTilt client)
        {
            this.client = client;
        }

        public void SetSettings(Settings settings, PublicCallContextData context)
        {
            // The using block scopes the context setting to this one call; its Dispose runs
            // whether the call returns or throws.
            using (new CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }

        public Settings GetSettings(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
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

        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                return client.GetDiagnosticDataSettings();
            }
        }

        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                client.SetDiagnosticDataSettings(diagnosticDataSettings);
            }
        }

        /// <summary>
        /// The task is obtained inside the context, but any later calls on it happen after this
        /// setting has been disposed.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task(PublicCallContextData context)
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
