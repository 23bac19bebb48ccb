/*
 * Creates IGainReference proxies: it registers a ClientGainReference constructor under the
 * interface name in the scope, asks the scope for the primary object on the channel and returns
 * its accessor; the one-argument overload uses ScopeFactory.DefaultScope.
 */
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Rpc;

namespace Evbera.AutoStar.GainReference
{
    public class ClientGainReferenceFactory
    {
        public static IGainReference CreateGainReference(IChannel channel)
        {
            return CreateGainReference(channel, ScopeFactory.DefaultScope);
        }

        public static IGainReference CreateGainReference(IChannel channel, IScope scope)
        {
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.GainReference.IGainReference", (globalReference_, channel_, scope_) => new ClientGainReference(globalReference_, channel_, scope_));
            return (IGainReference)scope.CreatePrimaryObject("Evbera.AutoStar.GainReference.IGainReference", channel).ObjectAccessor;
        }
    }
}
