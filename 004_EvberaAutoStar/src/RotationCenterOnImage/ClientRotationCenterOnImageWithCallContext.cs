/*
 * Wraps an IRotationCenterOnImage so that each of its eight calls runs inside a CallContextSetting
 * built from the caller's PublicCallContextData. Every method opens that setting in a using block,
 * forwards its other arguments to the wrapped client and passes back its result unchanged. The
 * setting is therefore disposed whether the call returns or throws.
 */
using Sky.CallContext;
using Sky.CallContext.Clients;

namespace Evbera.AutoStar.RotationCenterOnImage
{
    public class ClientRotationCenterOnImageWithCallContext
    {
        /// <summary>
        /// Stored without a null check, so a null client fails only at the first forwarded call,
        /// with a NullReferenceException.
        /// </summary>
        private IRotationCenterOnImage client;

        public ClientRotationCenterOnImageWithCallContext(IRotationCenterOnImage client)
        {
            this.client = client;
        }

        public void SetSettings(Settings settings, PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                client.SetSettings(settings);
            }
        }

        public Settings GetSettings(PublicCallContextData context)
        {
            // The value is returned from inside the using block, so the wrapped call completes
            // before the setting is disposed.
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

        public Evbera.AutoStar.Common.Task.ITask Task(PublicCallContextData context)
        {
            using (new CallContextSetting(context))
            {
                // The returned ITask is not wrapped, so calls made on it later do not go through a
                // CallContextSetting from this class.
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
