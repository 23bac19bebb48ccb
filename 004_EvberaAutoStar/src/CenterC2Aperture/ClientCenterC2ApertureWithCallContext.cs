/*
 * Wraps an ICenterC2Aperture so that each call can carry call context data. Every method opens a
 * CallContextSetting with the given context and forwards to the same-named method on the wrapped
 * client. The setting is disposed when the using block exits, whether the call returns or throws.
 */
namespace Evbera.AutoStar.CenterC2Aperture
{
  using Evbera.AutoStar.Common.Task;
  using Evbera.AutoStar.Common.Types;
  using Sky.CallContext;
  using Sky.CallContext.Clients;

  public class ClientCenterC2ApertureWithCallContext
  {
    public ClientCenterC2ApertureWithCallContext(ICenterC2Aperture client)
    {
      this.client = client;
    }

    public void SetSettings(Settings settings, PublicCallContextData context)
    {
      // The context is in force only while the forwarded call runs; it ends on leaving the block.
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
    /// The ITask comes back from the inner call, and the context setting ends when this method
    /// returns, before the caller uses the task.
    /// </summary>
    public ITask Task(PublicCallContextData context)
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

    /// <summary>
    /// Set once in the constructor with no null check, so a null client surfaces only on the first
    /// call, as a NullReferenceException.
    /// </summary>
    private ICenterC2Aperture client;
  }
}
