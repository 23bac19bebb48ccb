/*
 * Creates IRotationCenterOnBeam proxies. It registers how the scope builds a
 * ClientRotationCenterOnBeam for the interface name, then asks the scope for the primary object on
 * the channel and returns that object's accessor.
 */
using Sky.Rpc;


namespace Evbera.AutoStar.RotationCenterOnBeam
{
    public class ClientRotationCenterOnBeamFactory
    {
        public static IRotationCenterOnBeam CreateRotationCenterOnBeam(IChannel channel)
        {
            // Uses the scope's default scope.
            return CreateRotationCenterOnBeam(channel, Sky.Rpc.ScopeFactory.DefaultScope);
        }


        public static IRotationCenterOnBeam CreateRotationCenterOnBeam(IChannel channel, IScope scope)
        {
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam",
                (globalReference_, channel_, scope_) => new ClientRotationCenterOnBeam(globalReference_, channel_, scope_));

            return
                (IRotationCenterOnBeam)scope.CreatePrimaryObject(
                        "Evbera.AutoStar.RotationCenterOnBeam.IRotationCenterOnBeam", channel)
                    .ObjectAccessor;
        }
    }
}
