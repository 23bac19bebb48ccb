/*
 * Creates IAlignGunShift client proxies. Each overload first registers a factory that builds a
 * ClientAlignGunShift, then asks the scope to create the primary object on the channel and returns
 * its accessor.
 */
namespace Evbera.AutoStar.AlignGunShift
{
    public class ClientAlignGunShiftFactory
    {
        public static Evbera.AutoStar.AlignGunShift.IAlignGunShift CreateAlignGunShift(Sky.Rpc.IChannel channel)
        {
            // Without a scope, the default scope is used, so proxies made this way share its
            // registrations.
            return CreateAlignGunShift(channel, Sky.Rpc.ScopeFactory.DefaultScope);
        }

        public static Evbera.AutoStar.AlignGunShift.IAlignGunShift CreateAlignGunShift(Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
        {
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.AlignGunShift.IAlignGunShift", (Sky.Rpc.ObjectReference globalReference_, Sky.Rpc.IChannel channel_, Sky.Rpc.IScope scope_) => new ClientAlignGunShift(globalReference_, channel_, scope_));
            return (Evbera.AutoStar.AlignGunShift.IAlignGunShift)scope.CreatePrimaryObject("Evbera.AutoStar.AlignGunShift.IAlignGunShift", channel).ObjectAccessor;
        }
    }
}
