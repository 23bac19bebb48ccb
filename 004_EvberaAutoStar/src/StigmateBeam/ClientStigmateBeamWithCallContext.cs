/*
 * Wraps an IStigmateBeam so each of its eight methods can be called with a PublicCallContextData.
 * Every method opens a CallContextSetting for that context in a using block and forwards to the
 * wrapped client's method of the same name with the remaining arguments. The setting is disposed
 * when that call returns or throws. The wrapper holds no state besides the client.
 */
using System;
using Sky.Rpc;
using Sky.CallContext.Clients;
using Sky.Exceptions.Infrastructure;

namespace Evbera.AutoStar.StigmateBeam
{
    public class ClientStigmateBeamWithCallContext
    {
        public ClientStigmateBeamWithCallContext(IStigmateBeam client)
        {
            // The client is stored as given, with no null check, so a null client shows up only
            // when a method is first called.
            this.client = client;
        }


        public void SetSettings(Evbera.AutoStar.StigmateBeam.Settings settings, Sky.CallContext.PublicCallContextData context)
        {
            // The setting lives only for the forwarded call, and exceptions from the client
            // propagate after Dispose has run.
            using (CallContextSetting callContextSetting = new CallContextSetting(context))
            {
                this.client.SetSettings(settings);
            }
        }


        public Evbera.AutoStar.StigmateBeam.Settings GetSettings(Sky.CallContext.PublicCallContextData context)
        {
            using (CallContextSetting callContextSetting = new CallContextSetting(context))
            {
                // The return value is obtained inside the using block, so the setting is still in
                // force while the client performs its request.
                return this.client.GetSettings();
            }
        }


        public Evbera.AutoStar.StigmateBeam.Settings GetDefaultSettings(Sky.CallContext.PublicCallContextData context)
        {
            using (CallContextSetting callContextSetting = new CallContextSetting(context))
            {
                return this.client.GetDefaultSettings();
            }
        }


        public Evbera.AutoStar.StigmateBeam.Result GetResult(Sky.CallContext.PublicCallContextData context)
        {
            using (CallContextSetting callContextSetting = new CallContextSetting(context))
            {
                return this.client.GetResult();
            }
        }


        public Evbera.AutoStar.Common.Types.DiagnosticDataSettings GetDiagnosticDataSettings(Sky.CallContext.PublicCallContextData context)
        {
            using (CallContextSetting callContextSetting = new CallContextSetting(context))
            {
                return this.client.GetDiagnosticDataSettings();
            }
        }


        public void SetDiagnosticDataSettings(Evbera.AutoStar.Common.Types.DiagnosticDataSettings diagnosticDataSettings, Sky.CallContext.PublicCallContextData context)
        {
            using (CallContextSetting callContextSetting = new CallContextSetting(context))
            {
                this.client.SetDiagnosticDataSettings(diagnosticDataSettings);
            }
        }


        public Evbera.AutoStar.Common.Task.ITask Task(Sky.CallContext.PublicCallContextData context)
        {
            using (CallContextSetting callContextSetting = new CallContextSetting(context))
            {
                return this.client.Task();
            }
        }


        public Evbera.AutoStar.Common.Types.Version GetSoftwareVersion(Sky.CallContext.PublicCallContextData context)
        {
            using (CallContextSetting callContextSetting = new CallContextSetting(context))
            {
                return this.client.GetSoftwareVersion();
            }
        }


        IStigmateBeam client;
    }
}
