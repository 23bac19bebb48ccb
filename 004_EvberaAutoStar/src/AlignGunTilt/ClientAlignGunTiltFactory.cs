/*
 * Entry point for callers: registers how to build ClientAlignGunTilt proxies in a scope, then asks
 * that scope for the primary IAlignGunTilt object over the given channel.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;
using Sky.Rpc;

namespace Evbera.AutoStar.AlignGunTilt
{
    public class ClientAlignGunTiltFactory
    {
        /// <summary>
        /// Uses the default scope.
        /// </summary>
        public static IAlignGunTilt CreateAlignGunTilt(IChannel channel)
        {
            return CreateAlignGunTilt(channel, ScopeFactory.DefaultScope);
        }

        public static IAlignGunTilt CreateAlignGunTilt(IChannel channel, IScope scope)
        {
            // Registered under the same interface name that CreatePrimaryObject is asked for next.
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", (ObjectReference globalReference_, IChannel channel_, IScope scope_) => new ClientAlignGunTilt(globalReference_, channel_, scope_));
            return (IAlignGunTilt)scope.CreatePrimaryObject("Evbera.AutoStar.AlignGunTilt.IAlignGunTilt", channel).ObjectAccessor;
        }
    }
}
