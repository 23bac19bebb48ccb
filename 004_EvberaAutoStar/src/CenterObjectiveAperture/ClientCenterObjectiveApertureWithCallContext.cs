/*
 * Wraps an ICenterObjectiveAperture so that each call runs with a given PublicCallContextData in
 * force. Every method opens a CallContextSetting for the passed context and forwards to the client
 * method of the same name. The setting is disposed when the call returns or throws, and return
 * values pass through unchanged.
 */
using System;
using Evbera.AutoStar.Common.Types;
using Sky.CallContext;
using Sky.CallContext.Clients;

namespace Evbera.AutoStar.CenterObjectiveAperture
{

public class ClientCenterObjectiveApertureWithCallContext
{

  /// <summary>
  /// Stored as given; a null client is accepted here and fails only when a method is called.
  /// </summary>
  private ICenterObjectiveAperture client;

  public ClientCenterObjectiveApertureWithCallContext(ICenterObjectiveAperture client)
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
    using (new CallContextSetting(context))
    {
      // The return inside using evaluates the call first, then disposes the setting before the
      // value reaches the caller.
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

  public DiagnosticDataSettings GetDiagnosticDataSettings(PublicCallContextData context)
  {
    using (new CallContextSetting(context))
    {
      return client.GetDiagnosticDataSettings();
    }
  }

  public void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings, PublicCallContextData context)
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
