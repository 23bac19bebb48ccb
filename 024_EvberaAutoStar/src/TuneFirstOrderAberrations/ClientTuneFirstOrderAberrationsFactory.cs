/*
 * Creates a ClientTuneFirstOrderAberrations proxy. It registers a factory for the interface name
 * in the scope, asks the scope for a primary object of that type over the channel, and casts its
 * ObjectAccessor to the interface. The one-argument overload uses ScopeFactory.DefaultScope.
 */
using Evbera.AutoStar.TuneFirstOrderAberrations;
using Sky.Rpc;

namespace Evbera.AutoStar.TuneFirstOrderAberrations
{
  public class ClientTuneFirstOrderAberrationsFactory
  {
    public static ITuneFirstOrderAberrations CreateTuneFirstOrderAberrations(IChannel channel)
    {
      return CreateTuneFirstOrderAberrations(channel, ScopeFactory.DefaultScope);
    }

    public static ITuneFirstOrderAberrations CreateTuneFirstOrderAberrations(IChannel channel, IScope scope)
    {
      // The factory must be registered before CreatePrimaryObject, so the scope can build the
      // proxy type named in the next call.
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations", (ObjectReference globalReference_, IChannel channel_, IScope scope_) => { return new ClientTuneFirstOrderAberrations(globalReference_, channel_, scope_); });
      return (ITuneFirstOrderAberrations)scope.CreatePrimaryObject("Evbera.AutoStar.TuneFirstOrderAberrations.ITuneFirstOrderAberrations", channel).ObjectAccessor;
    }
  }
}
