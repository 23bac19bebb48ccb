/*
 * Creates tune image corrector proxies. It registers on the scope a factory method that builds
 * ClientTuneImageCorrector for the interface's type name, then asks the scope for a primary object
 * of that type over the channel and returns its accessor.
 */
using Sky.Rpc;

namespace Evbera.AutoStar.TuneImageCorrector_Unpublished
{
  public class ClientTuneImageCorrectorFactory
  {
    public static ITuneImageCorrector CreateTuneImageCorrector(IChannel channel)
    {
      // Uses ScopeFactory.DefaultScope, so proxies made through this overload share that scope's
      // registrations.
      return CreateTuneImageCorrector(channel, ScopeFactory.DefaultScope);
    }

    public static ITuneImageCorrector CreateTuneImageCorrector(IChannel channel, IScope scope)
    {
      scope.TryAddObjectFactoryMethod("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", (globalReference_, channel_, scope_) => new ClientTuneImageCorrector(globalReference_, channel_, scope_));
      return (ITuneImageCorrector)scope.CreatePrimaryObject("Evbera.AutoStar.TuneImageCorrector_Unpublished.ITuneImageCorrector", channel).ObjectAccessor;
    }
  }
}
