/*
 * Wraps an ITuneFirstOrderAberrations so that each call runs under caller-supplied
 * PublicCallContextData. Every method opens a CallContextSetting for the given context in a using
 * block and forwards to the same-named method of the wrapped client. The setting is then disposed
 * whether the call returns or throws, so the context applies only while that one call runs.
 */
using System;
using Evbera.AutoStar.TuneFirstOrderAberrations;
using Sky.CallContext;
using Sky.CallContext.Clients;

namespace Evbera.AutoStar.TuneFirstOrderAberrations
{
  public class ClientTuneFirstOrderAberrationsWithCallContext
  {
    /// <summary>
    /// The client is stored as given, with no null check; a null client surfaces as an exception
    /// only on the first forwarded call.
    /// </summary>
    public ClientTuneFirstOrderAberrationsWithCallContext(ITuneFirstOrderAberrations client)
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

    /// <summary>
    /// Returning inside the using block means the client call completes and yields its value before
    /// the context setting is disposed.
    /// </summary>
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

    public bool IsCalibrated(PublicCallContextData context)
    {
      using (new CallContextSetting(context))
      {
        return client.IsCalibrated();
      }
    }

    /// <summary>
    /// The ITask is returned after the context setting is disposed, so later calls on it are not
    /// covered by this context.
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


    private ITuneFirstOrderAberrations client;
  }
}
