/*
 * Gives callers the proxy object. It registers on the scope how to build a
 * ClientSetEucentricHeightUsingStageTilt for the interface's type name. It then asks the scope for
 * the primary object over the channel and returns its accessor cast to the interface. The
 * one-argument overload uses ScopeFactory.DefaultScope.
 */
using Sky.Rpc;

namespace Evbera.AutoStar.SetEucentricHeightUsingStageTilt
{
  public class ClientSetEucentricHeightUsingStageTiltFactory
  {
    public static ISetEucentricHeightUsingStageTilt CreateSetEucentricHeightUsingStageTilt(IChannel channel)
    {
      return CreateSetEucentricHeightUsingStageTilt(channel, ScopeFactory.DefaultScope);
    }

    public static ISetEucentricHeightUsingStageTilt CreateSetEucentricHeightUsingStageTilt(IChannel channel, IScope scope)
    {
      // The registration has to come before CreatePrimaryObject, which needs a factory for this
      // type name.
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt", (globalReference_, channel_, scope_) => { return new ClientSetEucentricHeightUsingStageTilt(globalReference_, channel_, scope_); });
      return (ISetEucentricHeightUsingStageTilt) scope.CreatePrimaryObject("Evbera.AutoStar.SetEucentricHeightUsingStageTilt.ISetEucentricHeightUsingStageTilt", channel).ObjectAccessor;
    }
  }
}
