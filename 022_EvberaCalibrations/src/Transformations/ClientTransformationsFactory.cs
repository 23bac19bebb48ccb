using Sky.CallContext.Clients;
using Sky.Rpc;


namespace Evbera.Calibrations.Transformations
{
    /// <summary>
    /// Client factory for Evbera.Calibrations.Transformations.ClientTransformations.
    /// </summary>
    public class ClientTransformationsFactory
    {
        /// <summary>
        /// Creates a client for Evbera.Calibrations.Transformations.ClientTransformations.
        /// </summary>
        /// <param name="channel">The communication channel used.</param>
        /// <returns>The client.</returns>
        public static ITransformations CreateTransformations(IChannel channel)
        {
            // Uses the library's default scope, so proxies made through this overload share that
            // scope's registrations.
            return CreateTransformations(channel, ScopeFactory.DefaultScope);
        }

        /// <summary>
        /// Creates a client for Evbera.Calibrations.Transformations.ClientTransformations.
        /// </summary>
        /// <param name="channel">The communication channel used.</param>
        /// <param name="scope">The scope where the object has been created.</param>
        /// <returns>The client.</returns>
        public static ITransformations CreateTransformations(IChannel channel, IScope scope)
        {
            // Registers how the scope builds a proxy for this interface name; TryAdd keeps the
            // first registration, so repeated calls reuse it.
            scope.TryAddObjectFactoryMethod("Evbera.Calibrations.Transformations.ITransformations", (globalReference_, channel_, scope_) => new ClientTransformations(globalReference_, channel_, scope_));
            // The primary object is created remotely over the channel and its accessor is the
            // ClientTransformations proxy built by the factory method above.
            return (ITransformations)scope.CreatePrimaryObject("Evbera.Calibrations.Transformations.ITransformations", channel).ObjectAccessor;
        }
    }
}
