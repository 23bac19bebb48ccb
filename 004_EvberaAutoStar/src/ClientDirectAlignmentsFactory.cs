/*
 * Builds an IDirectAlignments client proxy over an RPC channel by registering a
 * ClientDirectAlignments factory in a scope and then asking that scope for the primary object.
 */
namespace Evbera.AutoStar
{
    public class ClientDirectAlignmentsFactory
    {
        public static IDirectAlignments CreateDirectAlignments(Sky.Rpc.IChannel channel)
        {
            // Falls back to ScopeFactory.DefaultScope when the caller has no scope of its own.
            return CreateDirectAlignments(channel, Sky.Rpc.ScopeFactory.DefaultScope);
        }

        public static IDirectAlignments CreateDirectAlignments(Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
        {
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.IDirectAlignments", (Sky.Rpc.ObjectReference globalReference_, Sky.Rpc.IChannel channel_, Sky.Rpc.IScope scope_) => { return new ClientDirectAlignments(globalReference_, channel_, scope_); });

            return (IDirectAlignments) scope.CreatePrimaryObject("Evbera.AutoStar.IDirectAlignments", channel).ObjectAccessor;
        }
    }
}
