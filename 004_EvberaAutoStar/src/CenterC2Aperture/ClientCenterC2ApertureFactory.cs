/*
 * Builds CenterC2Aperture proxies by registering a ClientCenterC2Aperture factory in the scope and
 * then returning the accessor of the primary object the scope creates over the channel.
 */
namespace Evbera.AutoStar.CenterC2Aperture
{
  using Sky.Rpc;

  public class ClientCenterC2ApertureFactory
  {
    public static ICenterC2Aperture CreateCenterC2Aperture(IChannel channel)
    {
      // Uses ScopeFactory.DefaultScope, so proxies made through this overload share that scope's
      // registrations.
      return CreateCenterC2Aperture(channel, ScopeFactory.DefaultScope);
    }

    public static ICenterC2Aperture CreateCenterC2Aperture(IChannel channel, IScope scope)
    {
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.CenterC2Aperture.ICenterC2Aperture", (globalReference_, channel_, scope_) => new ClientCenterC2Aperture(globalReference_, channel_, scope_));
      return (ICenterC2Aperture)scope.CreatePrimaryObject("Evbera.AutoStar.CenterC2Aperture.ICenterC2Aperture", channel).ObjectAccessor;
    }
  }
}
