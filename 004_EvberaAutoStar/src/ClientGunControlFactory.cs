/*
 * Builds an IGunControl proxy by registering a ClientGunControl factory under the interface name
 * and asking the scope for the primary object over the channel.
 */
namespace Evbera.AutoStar
{
    public class ClientGunControlFactory
    {
        public static IGunControl CreateGunControl(Sky.Rpc.IChannel channel)
        {
            // Defaults to ScopeFactory.DefaultScope.
            return CreateGunControl(channel, Sky.Rpc.ScopeFactory.DefaultScope);
        }

        public static IGunControl CreateGunControl(Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
        {
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.IGunControl", (Sky.Rpc.ObjectReference globalReference_, Sky.Rpc.IChannel channel_, Sky.Rpc.IScope scope_) => { return new ClientGunControl(globalReference_, channel_, scope_); });

            return (IGunControl) scope.CreatePrimaryObject("Evbera.AutoStar.IGunControl", channel).ObjectAccessor;
        }
    }
}
