/*
 * Wraps an existing ISetEucentricHeightUsingStageTilt so that each call can carry a
 * PublicCallContextData. Each method creates a CallContextSetting from the given context, forwards
 * the call unchanged, and returns its result. The using block disposes the setting when the call
 * returns or throws, so the context applies only for that one call.
 */
using System;
using Evbera.AutoStar.Common.Task;
using Sky.CallContext;
using Sky.CallContext.Clients;

namespace Evbera.AutoStar.SetEucentricHeightUsingStageTilt
{
  public class ClientSetEucentricHeightUsingStageTiltWithCallContext
  {
    /// <summary>
    /// The wrapper holds no state besides this client and adds no checks of its own, so argument
    /// and error handling are the wrapped client's.
    /// </summary>
    ISetEucentricHeightUsingStageTilt client;

    public ClientSetEucentricHeightUsingStageTiltWithCallContext(ISetEucentricHeightUsingStageTilt client)
    {
      this.client = client;
    }

    public void SetSettings(Settings settings, PublicCallContextData context)
    {
      // The setting is created before the forwarded call and disposed even if that call throws.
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
    /// The task is returned while the setting is still active. Later calls on that task run outside
    /// this context unless it is applied again.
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
