/*
 * Creates the client proxy for the align-diffraction-shift service: it registers a constructor for
 * ClientAlignDiffractionShift in a scope, then asks that scope for the primary object over a
 * channel.
 */
namespace Evbera.AutoStar.AlignDiffractionShift
{
	public class ClientAlignDiffractionShiftFactory
	{
		public static global::Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift CreateAlignDiffractionShift( global::Sky.Rpc.IChannel channel )
		{
			// Uses ScopeFactory.DefaultScope when the caller gives no scope.
			return ClientAlignDiffractionShiftFactory.CreateAlignDiffractionShift( channel, global::Sky.Rpc.ScopeFactory.DefaultScope );
		}
		
		public static global::Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift CreateAlignDiffractionShift( global::Sky.Rpc.IChannel channel, global::Sky.Rpc.IScope scope )
		{
			// The factory is registered first, so the scope has one for this type name when
			// CreatePrimaryObject asks for it.
			scope.TryAddObjectFactoryMethod( "Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", new global::Sky.Rpc.ObjectFactoryMethod( (globalReference_, channel_, scope_) => new Evbera.AutoStar.AlignDiffractionShift.ClientAlignDiffractionShift( globalReference_, channel_, scope_) ) );
			return (global::Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift)scope.CreatePrimaryObject( "Evbera.AutoStar.AlignDiffractionShift.IAlignDiffractionShift", channel ).ObjectAccessor;
		}
	}
}
