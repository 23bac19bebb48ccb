/*
 * Wraps an IOptiStem so that each Create call runs inside a CallContextSetting built from the
 * caller's context data. The using block disposes the setting when the call returns or throws, so
 * it spans exactly one remote call.
 */
using Sky.CallContext;

namespace Evbera.AutoStar {
using Evbera.AutoStar;

/// <summary>
/// Class to set the call context.
/// </summary>
public class ClientOptiStemWithCallContext
{
    private IOptiStem client;

    public ClientOptiStemWithCallContext(IOptiStem client)
    {
        this.client = client;
    }

    public TuneFirstOrderAberrations.ITuneFirstOrderAberrations CreateTuneFirstOrderAberrations(PublicCallContextData context)
    {
        using (new Sky.CallContext.Clients.CallContextSetting(context))
        {
            return client.CreateTuneFirstOrderAberrations();
        }
    }

    public TuneSecondOrderAberrations.ITuneSecondOrderAberrations CreateTuneSecondOrderAberrations(PublicCallContextData context)
    {
        using (new Sky.CallContext.Clients.CallContextSetting(context))
        {
            return client.CreateTuneSecondOrderAberrations();
        }
    }

}

}
