/*
 * Builds the client-side IStigmateBeam. It registers, under the interface name, a delegate
 * creating ClientStigmateBeam, then asks the scope for the primary object on the channel and casts
 * its accessor. The one-argument overload uses ScopeFactory.DefaultScope.
 */
using Sky.Rpc;
using Sky.CallContext.Clients;
using Sky.Exceptions.Infrastructure;

namespace Evbera.AutoStar.StigmateBeam
{
    public class ClientStigmateBeamFactory
    {
        public static IStigmateBeam CreateStigmateBeam(IChannel channel)
        {
            return ClientStigmateBeamFactory.CreateStigmateBeam(channel, ScopeFactory.DefaultScope);
        }


        public static IStigmateBeam CreateStigmateBeam(IChannel channel, IScope scope)
        {
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.StigmateBeam.IStigmateBeam", delegate(ObjectReference globalReference_, IChannel channel_, IScope scope_) { return new ClientStigmateBeam(globalReference_, channel_, scope_); });

            return (IStigmateBeam)scope.CreatePrimaryObject("Evbera.AutoStar.StigmateBeam.IStigmateBeam", channel).ObjectAccessor;
        }
    }
}
