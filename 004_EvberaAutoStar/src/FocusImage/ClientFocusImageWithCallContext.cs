/*
 * Wraps an IFocusImage so that each call runs under a caller-supplied call context. Each method
 * opens a CallContextSetting for that context in a using block, forwards to the same-named method
 * of the wrapped client, and returns its result. The using block disposes the setting when the
 * forwarded call returns or throws, so one context is bound to one forwarded call and does not
 * carry over into later calls.
 */
namespace Evbera.AutoStar.FocusImage
{
    public class ClientFocusImageWithCallContext
    {
        /// <summary>
        /// Any IFocusImage can be wrapped, for example the proxy returned by
        /// ClientFocusImageFactory.
        /// </summary>
        private IFocusImage client;
        public ClientFocusImageWithCallContext(IFocusImage client)
        {
            this.client = client;
        }

        public void SetSettings(Settings settings, Sky.CallContext.PublicCallContextData context)
        {
            // The context is put in place before the call is forwarded and is disposed even if
            // SetSettings throws.
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }

        public Settings GetSettings(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                // Returning inside the using block still disposes the setting, after the result
                // has been obtained.
                return client.GetSettings();
            }
        }

        public Settings GetDefaultSettings(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetDefaultSettings();
            }
        }

        public Result GetResult(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetResult();
            }
        }

        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetDiagnosticDataSettings();
            }
        }

        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                client.SetDiagnosticDataSettings(diagnosticDataSettings);
            }
        }

        public Evbera.AutoStar.Common.Task.ITask Task(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                // The ITask is obtained under the context, but the setting is disposed once Task()
                // returns, so later calls on that task do not run inside this block.
                return client.Task();
            }
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetSoftwareVersion();
            }
        }
    }
}
