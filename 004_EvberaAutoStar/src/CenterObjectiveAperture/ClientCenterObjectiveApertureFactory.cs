/*
 * Creates ICenterObjectiveAperture proxies: it registers a ClientCenterObjectiveAperture factory
 * in a scope, then has that scope create the primary object on the channel.
 */
using Sky.Rpc;

namespace Evbera.AutoStar.CenterObjectiveAperture
{
public class ClientCenterObjectiveApertureFactory
{

  public static ICenterObjectiveAperture CreateCenterObjectiveAperture(IChannel channel)
  {
    // Falls back to ScopeFactory.DefaultScope when no scope is given.
    return CreateCenterObjectiveAperture(channel, ScopeFactory.DefaultScope);
  }

  public static ICenterObjectiveAperture CreateCenterObjectiveAperture(IChannel channel, IScope scope)
  {
    scope.TryAddObjectFactoryMethod("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", (globalReference_, channel_, scope_) => { return new ClientCenterObjectiveAperture(globalReference_, channel_, scope_); });
    // The same interface type name keys both the registration and the creation.
    return (ICenterObjectiveAperture)scope.CreatePrimaryObject("Evbera.AutoStar.CenterObjectiveAperture.ICenterObjectiveAperture", channel).ObjectAccessor;
  }
}

}
