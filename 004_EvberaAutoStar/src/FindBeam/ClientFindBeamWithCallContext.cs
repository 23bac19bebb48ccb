/*
 * Wraps an IFindBeam so that each call runs under caller-supplied call context data. Every method
 * opens a CallContextSetting for the context, forwards the remaining arguments to the client
 * method of the same name, and disposes the setting when the call leaves. Apart from the wrapped
 * client, no state is kept.
 */
using System;
using Evbera.AutoStar.Common.Types;
using Sky.CallContext;
using Sky.CallContext.Clients;
using Version = Evbera.AutoStar.Common.Types.Version;
namespace Evbera.AutoStar.FindBeam {
public class ClientFindBeamWithCallContext {
    /// <summary>
    /// Set once by the constructor with no null check, so a null client fails at the first
    /// forwarded call.
    /// </summary>
    private IFindBeam client;
    public ClientFindBeamWithCallContext(
        IFindBeam client) {
        this.client = client;
    }

    public void SetSettings(
        Settings settings,
        PublicCallContextData context) {
        // The using block disposes the setting whether the client call returns or throws.
        using(new CallContextSetting(context)) {
        
            this.client.SetSettings(
                settings);
        
        }
    }

    public Settings GetSettings(
        PublicCallContextData context) {
        using(new CallContextSetting(context)) {
        
            // The value is returned from inside the using block, and the setting is disposed after
            // the client call has produced it.
            return this.client.GetSettings();
        
        }
    }

    public Settings GetDefaultSettings(
        PublicCallContextData context) {
        using(new CallContextSetting(context)) {
        
            return this.client.GetDefaultSettings();
        
        }
    }

    public Result GetResult(
        PublicCallContextData context) {
        using(new CallContextSetting(context)) {
        
            return this.client.GetResult();
        
        }
    }

    public DiagnosticDataSettings GetDiagnosticDataSettings(
        PublicCallContextData context) {
        using(new CallContextSetting(context)) {
        
            return this.client.GetDiagnosticDataSettings();
        
        }
    }

    public void SetDiagnosticDataSettings(
        DiagnosticDataSettings diagnosticDataSettings,
        PublicCallContextData context) {
        using(new CallContextSetting(context)) {
        
            this.client.SetDiagnosticDataSettings(
                diagnosticDataSettings);
        
        }
    }

    public Evbera.AutoStar.Common.Task.ITask Task(
        PublicCallContextData context) {
        using(new CallContextSetting(context)) {
        
            // The context covers only the Task() call itself, not later calls on the returned
            // ITask.
            return this.client.Task();
        
        }
    }

    public Version GetSoftwareVersion(
        PublicCallContextData context) {
        using(new CallContextSetting(context)) {
        
            return this.client.GetSoftwareVersion();
        
        }
    }
}
}
