/*
 * Wraps an ITuneImageCorrector so that each call runs under call context data supplied by the
 * caller. Every method opens a CallContextSetting for the given data, forwards to the method of
 * the same name on the wrapped client and returns its result. Exceptions from the client pass
 * through unchanged.
 */
using Sky.CallContext;
using Sky.CallContext.Clients;

using ITaskTask = Evbera.AutoStar.Common.Task.ITask;

namespace Evbera.AutoStar.TuneImageCorrector_Unpublished
{
  public class ClientTuneImageCorrectorWithCallContext
  {
    private ITuneImageCorrector client;

    public ClientTuneImageCorrectorWithCallContext(ITuneImageCorrector client)
    {
      // The client is stored as given, and the wrapper adds no checks of its own.
      this.client = client;
    }

    public void SetSettings(Settings settings, PublicCallContextData context)
    {
      // The using block disposes the setting when the forwarded call returns or throws, so no path
      // leaves this method with the setting still undisposed.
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

    public ITaskTask Task(PublicCallContextData context)
    {
      using (new CallContextSetting(context))
      {
        return client.Task();
      }
    }

    public Common.Types.Version GetSoftwareVersion(PublicCallContextData context)
    {
      using (new CallContextSetting(context))
      {
        return client.GetSoftwareVersion();
      }
    }
  }
}
