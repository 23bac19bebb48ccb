/*
 * Creates an IFocusImage proxy. It registers, under the interface's type name, a delegate that
 * builds ClientFocusImage, then asks the scope to create the primary object over the channel and
 * returns its accessor. The one-argument overload uses the default scope.
 */
namespace Evbera.AutoStar.FocusImage
{
    public class ClientFocusImageFactory
    {
        public static IFocusImage CreateFocusImage(Sky.Rpc.IChannel channel)
        {
            return CreateFocusImage(channel, Sky.Rpc.ScopeFactory.DefaultScope);
        }

        public static IFocusImage CreateFocusImage(Sky.Rpc.IChannel channel, Sky.Rpc.IScope scope)
        {
            scope.TryAddObjectFactoryMethod("Evbera.AutoStar.FocusImage.IFocusImage", delegate (Sky.Rpc.ObjectReference globalReference_, Sky.Rpc.IChannel channel_, Sky.Rpc.IScope scope_)
            {
                return new ClientFocusImage(globalReference_, channel_, scope_);
            });
            return (IFocusImage)(scope.CreatePrimaryObject("Evbera.AutoStar.FocusImage.IFocusImage", channel).ObjectAccessor);
        }
    }
}
