/*
 * Builds ITransformations_2 proxies. It registers a constructor for the contract name in the
 * scope, then has the scope create the primary object on the channel and casts its accessor to the
 * interface.
 */
using Sky.Rpc;
using Sky.CallContext;

namespace Evbera.Calibrations.Transformations
{
	#region Generated client object factory
	public class ClientTransformations_2Factory
	{
		public static Transformations.ITransformations_2 CreateTransformations_2(IChannel channel)
		{
			// Without an explicit scope, ScopeFactory.DefaultScope is used.
			IScope defaultScope = ScopeFactory.DefaultScope;
			return CreateTransformations_2(channel, defaultScope);
		}

		public static Transformations.ITransformations_2 CreateTransformations_2(IChannel channel, IScope scope)
		{
			scope.TryAddObjectFactoryMethod("Evbera.Calibrations.Transformations.ITransformations_2", (globalReference_, channel_, scope_) => new ClientTransformations_2(globalReference_, channel_, scope_));
			return (Transformations.ITransformations_2) scope.CreatePrimaryObject("Evbera.Calibrations.Transformations.ITransformations_2", channel).ObjectAccessor;
		}
	}
	#endregion
}
