/*
 * Wraps an IFocusBeam so that each call runs under a given PublicCallContextData. Every method
 * opens a CallContextSetting for the context, forwards to the method of the wrapped client with
 * the same name and arguments, and disposes the setting when that call returns or throws. The
 * wrapped client is fixed at construction and shared by all calls, and results and exceptions pass
 * through unchanged.
 */
#pragma warning disable CS0108
using Sky.Rpc;
using Sky.CallContext.Clients;
using Sky.CallContext;
using SpecificLibrary = Evbera.AutoStar.FocusBeam;

namespace Evbera.AutoStar.FocusBeam
{
    public class ClientFocusBeamWithCallContext
    {
        /// <summary>
        /// The client is not checked for null; a null client fails on the first forwarded call with
        /// a NullReferenceException.
        /// </summary>
        public ClientFocusBeamWithCallContext(IFocusBeam client)
        {
            this.client = client;
        }
        public void SetSettings(SpecificLibrary.Settings settings, PublicCallContextData context)
        {

            // The using block keeps the context in place only for the forwarded call, and disposes
            // the setting even when SetSettings throws.
            using (var callContextSetting_ = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }

        public SpecificLibrary.Settings GetSettings(PublicCallContextData context)
        {

            using (var callContextSetting_ = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                // Returning from inside the using block still disposes the setting, after the
                // result has been obtained.
                return client.GetSettings();
            }
        }

        public SpecificLibrary.Settings GetDefaultSettings(PublicCallContextData context)
        {

            using (var callContextSetting_ = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetDefaultSettings();
            }
        }

        public SpecificLibrary.Result GetResult(PublicCallContextData context)
        {

            using (var callContextSetting_ = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetResult();
            }
        }

        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(PublicCallContextData context)
        {

            using (var callContextSetting_ = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetDiagnosticDataSettings();
            }
        }

        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, PublicCallContextData context)
        {

            using (var callContextSetting_ = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                client.SetDiagnosticDataSettings(diagnosticDataSettings);
            }
        }

        /// <summary>
        /// Only the Task() call itself runs under the context; any later use of the returned ITask
        /// happens after the setting has been disposed.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task(PublicCallContextData context)
        {

            using (var callContextSetting_ = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.Task();
            }
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(PublicCallContextData context)
        {

            using (var callContextSetting_ = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetSoftwareVersion();
            }
        }

        /// <summary>
        /// Assigned once in the constructor and never reassigned within this class.
        /// </summary>
        private IFocusBeam client;

    }

}
#pragma warning restore
