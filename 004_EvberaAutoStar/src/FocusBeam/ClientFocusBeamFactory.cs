/*
 * Creates focus-beam proxies. It registers the ClientFocusBeam factory under the IFocusBeam type
 * name on a scope, asks the scope for the primary object over the channel, and returns that
 * object's accessor as an IFocusBeam.
 */
#pragma warning disable CS0108
using Sky.Rpc;
using SpecificLibrary = Evbera.AutoStar.FocusBeam;

namespace Evbera.AutoStar.FocusBeam
{
    public class ClientFocusBeamFactory
    {
        public static IFocusBeam CreateFocusBeam(IChannel channel)
        {
            return CreateFocusBeam(channel, ScopeFactory.DefaultScope);
        }

        public static IFocusBeam CreateFocusBeam(IChannel channel, IScope scope)
        {
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.FocusBeam.IFocusBeam",
                (globalReference_, channel_, scope_) => new ClientFocusBeam(globalReference_, channel_, scope_));

            var primaryObject = scope.CreatePrimaryObject("Evbera.AutoStar.FocusBeam.IFocusBeam", channel);

            return (IFocusBeam)primaryObject.ObjectAccessor;
        }
    }
}
#pragma warning restore
