/*
 * Builds an IFindBeam proxy on a channel by registering the ClientFindBeam factory in a scope and
 * then asking that scope for the primary object.
 */
using Sky.Rpc;
namespace Evbera.AutoStar.FindBeam {
public class ClientFindBeamFactory {
    /// <summary>
    /// Uses ScopeFactory.DefaultScope when no scope is given.
    /// </summary>
    public static IFindBeam CreateFindBeam(
        IChannel channel) {
        return CreateFindBeam(
            channel,
            ScopeFactory.DefaultScope);
    }

    public static IFindBeam CreateFindBeam(
        IChannel channel,
        IScope scope) {
        scope.TryAddObjectFactoryMethod(
            "Evbera.AutoStar.FindBeam.IFindBeam",
            delegate (ObjectReference globalReference_, IChannel channel_, IScope scope_) {
                return new ClientFindBeam(globalReference_, channel_, scope_);
            });
        // The returned proxy is the accessor of the object reference the scope creates.
        return (IFindBeam) scope.CreatePrimaryObject(
            "Evbera.AutoStar.FindBeam.IFindBeam",
            channel).ObjectAccessor;
    }
}
}
