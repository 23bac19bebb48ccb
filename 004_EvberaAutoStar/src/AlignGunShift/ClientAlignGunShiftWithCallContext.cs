/*
 * Wraps an IAlignGunShift so that each call can carry caller-supplied call context data. Every
 * method creates a CallContextSetting from the context, forwards to the same method on the wrapped
 * client, and disposes the setting when the call returns or throws. Arguments, return values and
 * exceptions pass through unchanged, so the failure behaviour is that of the wrapped client.
 */
namespace Evbera.AutoStar.AlignGunShift
{
    public class ClientAlignGunShiftWithCallContext
    {
        /// <summary>
        /// Stores the client without checking it; any IAlignGunShift works, including one made by
        /// ClientAlignGunShiftFactory.
        /// </summary>
        public ClientAlignGunShiftWithCallContext(Evbera.AutoStar.AlignGunShift.IAlignGunShift client)
        {
            this.client = client;
        }

        public void SetSettings(Evbera.AutoStar.AlignGunShift.Settings settings, global::Sky.CallContext.PublicCallContextData context)
        {
            // The using block disposes the setting even if the wrapped call throws, so the context
            // applies only to this one call.
            using(var callContextSetting = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }

        public Evbera.AutoStar.AlignGunShift.Settings GetSettings(global::Sky.CallContext.PublicCallContextData context)
        {
            // The return value is computed inside the using block, and the setting is disposed
            // only after the wrapped call has finished.
            using(var callContextSetting = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetSettings();
            }
        }

        public Evbera.AutoStar.AlignGunShift.Settings GetDefaultSettings(global::Sky.CallContext.PublicCallContextData context)
        {
            using(var callContextSetting = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetDefaultSettings();
            }
        }

        public Evbera.AutoStar.AlignGunShift.Result GetResult(global::Sky.CallContext.PublicCallContextData context)
        {
            using(var callContextSetting = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetResult();
            }
        }

        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(global::Sky.CallContext.PublicCallContextData context)
        {
            using(var callContextSetting = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetDiagnosticDataSettings();
            }
        }

        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, global::Sky.CallContext.PublicCallContextData context)
        {
            using(var callContextSetting = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                client.SetDiagnosticDataSettings(diagnosticDataSettings);
            }
        }

        /// <summary>
        /// The context covers only the call that obtains the task. This wrapper sets no context for
        /// later calls made on the returned ITask.
        /// </summary>
        public Evbera.AutoStar.Common.Task.ITask Task(global::Sky.CallContext.PublicCallContextData context)
        {
            using(var callContextSetting = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.Task();
            }
        }

        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(global::Sky.CallContext.PublicCallContextData context)
        {
            using(var callContextSetting = new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.GetSoftwareVersion();
            }
        }

        private Evbera.AutoStar.AlignGunShift.IAlignGunShift client;
    }
}
