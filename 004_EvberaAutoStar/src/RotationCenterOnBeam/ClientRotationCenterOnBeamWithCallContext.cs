/*
 * Wraps an IRotationCenterOnBeam so that each call runs under a caller-supplied call context.
 * Every method opens a CallContextSetting for the given PublicCallContextData and forwards to the
 * wrapped client. It then disposes the setting when the call returns or throws. Arguments, results
 * and exceptions pass through unchanged, and the method set mirrors the interface, with one extra
 * context parameter.
 */
using Sky.CallContext;
using Sky.CallContext.Clients;


namespace Evbera.AutoStar.RotationCenterOnBeam
{
    public class ClientRotationCenterOnBeamWithCallContext
    {
        /// <summary>
        /// Takes the client as is, typically one from ClientRotationCenterOnBeamFactory; it is not
        /// checked.
        /// </summary>
        public ClientRotationCenterOnBeamWithCallContext(IRotationCenterOnBeam client)
        {
            this.client = client;
        }


        public void SetSettings(
            Settings settings, PublicCallContextData context)
        {
            // The using block disposes the setting on every exit path, including when the remote
            // call throws.
            using (new CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }


        public Settings GetSettings(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                // Returning from inside the using block still disposes the setting, after the
                // result has been obtained.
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


        public void SetDiagnosticDataSettings(
            Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                client.SetDiagnosticDataSettings(diagnosticDataSettings);
            }
        }


        public Evbera.AutoStar.Common.Task.ITask Task(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                // The returned task is the client's own, so later calls on it are not covered by
                // this context.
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


        /// <summary>
        /// Set once in the constructor. A null client fails with NullReferenceException on the
        /// first forwarded call.
        /// </summary>
        private IRotationCenterOnBeam client;
    }
}
