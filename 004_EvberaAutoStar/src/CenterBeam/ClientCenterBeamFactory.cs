/*
 * Static entry point that registers how ICenterBeam references become ClientCenterBeam proxies in
 * a scope, then creates the primary remote object on a channel and returns it as ICenterBeam.
 */
using SR = Sky.Rpc;
namespace Evbera.AutoStar.CenterBeam
{
	public class ClientCenterBeamFactory
	{
		public static ICenterBeam CreateCenterBeam(SR.IChannel channel)
		{
			// Uses the default scope, so proxies made through this overload share its
			// registrations with each other.
			return ClientCenterBeamFactory.CreateCenterBeam(channel
				, SR.ScopeFactory.DefaultScope);
		}
		public static ICenterBeam CreateCenterBeam(SR.IChannel channel, SR.IScope scope)
		{
			scope.TryAddObjectFactoryMethod("Evbera.AutoStar.CenterBeam.ICenterBeam",
				(globalReference_, channel_, scope_) =>
				new ClientCenterBeam(globalReference_, channel_, scope_));
			return (ICenterBeam)scope.CreatePrimaryObject(
				"Evbera.AutoStar.CenterBeam.ICenterBeam", channel).ObjectAccessor;
		}
	} // class ClientCenterBeamFactory
} // namespace Evbera.AutoStar.CenterBeam
