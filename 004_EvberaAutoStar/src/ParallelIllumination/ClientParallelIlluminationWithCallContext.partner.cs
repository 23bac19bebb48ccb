/*
 * Wraps an IParallelIllumination client so that every call runs inside a CallContextSetting built
 * from a caller-supplied PublicCallContextData. Each method builds that setting, forwards to the
 * method of the same name on the wrapped client with its other arguments, and disposes the setting
 * when the using block exits, whether the call returns or throws.
 */
using Sky.CallContext.Clients;
using Sky.CallContext;
using Sky.Rpc;
using System;

namespace Evbera.AutoStar.ParallelIllumination
{
    public class ClientParallelIlluminationWithCallContext
    {
        /// <summary>
        /// The wrapped client that receives every forwarded call. It is set once in the constructor
        /// and never replaced.
        /// </summary>
        private IParallelIllumination client;
        /// <summary>
        /// Stores the client as given, with no null check, so a null client only fails when the
        /// first method is called.
        /// </summary>
        public ClientParallelIlluminationWithCallContext(IParallelIllumination client)
        {
            this.client = client;
        }

        public void SetSettings(Evbera.AutoStar.ParallelIllumination.Settings settings, PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }

        public Evbera.AutoStar.ParallelIllumination.Settings GetSettings(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                // The return statement is inside the using block, so the client call finishes
                // before the setting is disposed. Every getter in this class works this way.
                return client.GetSettings();
            }
        }

        public Evbera.AutoStar.ParallelIllumination.Settings GetDefaultSettings(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.GetDefaultSettings();
            }
        }

        public Evbera.AutoStar.ParallelIllumination.Result GetResult(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.GetResult();
            }
        }

        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.GetDiagnosticDataSettings();
            }
        }

        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                client.SetDiagnosticDataSettings(diagnosticDataSettings);
            }
        }

        /// <summary>
        /// Returns whatever task object the client gives back, unchanged; the context setting only
        /// covers the call that gets it, not later use of the task.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.Task();
            }
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(PublicCallContextData context)
        {
            using(new CallContextSetting(context))
            {
                return client.GetSoftwareVersion();
            }
        }
    }
}
