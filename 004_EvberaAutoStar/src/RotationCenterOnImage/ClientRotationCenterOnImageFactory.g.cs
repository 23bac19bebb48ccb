using Sky.Rpc;

namespace Evbera.AutoStar.RotationCenterOnImage
{
    public class ClientRotationCenterOnImageFactory
    {
        public static IRotationCenterOnImage CreateRotationCenterOnImage(IChannel channel)
        {
            return CreateRotationCenterOnImage(channel, ScopeFactory.DefaultScope);
        }

        public static IRotationCenterOnImage CreateRotationCenterOnImage(IChannel channel, IScope scope)
        {
            scope.TryAddObjectFactoryMethod(
                "Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage",
                (globalReference_, channel_, scope_) => new ClientRotationCenterOnImage(globalReference_, channel_, scope_));

            return (IRotationCenterOnImage) scope.CreatePrimaryObject(
                            "Evbera.AutoStar.RotationCenterOnImage.IRotationCenterOnImage",
                            channel)
                        .ObjectAccessor;
        }
    }
}
