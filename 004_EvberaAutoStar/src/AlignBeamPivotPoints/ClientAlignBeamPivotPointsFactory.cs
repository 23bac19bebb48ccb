using Sky.Rpc;

namespace Evbera.AutoStar.AlignBeamPivotPoints
{
	/// <summary>
	/// Factory for the client accessing object of type <see cref="IAlignBeamPivotPoints" />
	/// 
	/// </summary>
	/// <seealso cref="Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints" />
	public class ClientAlignBeamPivotPointsFactory
	{
		/// <summary>
		/// Creates a new client accessing an object of type <see cref="IAlignBeamPivotPoints" />.
		/// The new client is bound to an ad-hoc message processor (incl. ad-hoc thread).
		/// </summary>
		/// <param name="channel">
		/// The channel which will be used by the client e.g. 
		/// the HTTP- or TCP-channel
		/// </param>
		/// <returns>
		/// See summary.
		/// </returns>
		/// <exception cref="Sky.Exceptions.Infrastructure.UnknownException">
		/// </exception>
		public static IAlignBeamPivotPoints CreateAlignBeamPivotPoints(IChannel channel)
		{
			// This overload uses the process-wide default scope, so factory registrations made
			// here are shared with every other client created the same way.
			return CreateAlignBeamPivotPoints(channel, ScopeFactory.DefaultScope);
		}
	
		/// <summary>
		/// Creates a new client accessing an object of type <see cref="IAlignBeamPivotPoints" />.
		/// The new client may be bound to an already existing message processor.
		/// </summary>
		/// <param name="channel">
		/// The channel which will be used by the client e.g. 
		/// the HTTP- or TCP-channel
		/// </param>
		/// <param name="scope">
		/// The visibility scope for refereable objects
		/// </param>
		/// <returns>
		/// See summary.
		/// </returns>
		public static IAlignBeamPivotPoints CreateAlignBeamPivotPoints(IChannel channel, IScope scope)
		{
			// The factory method must be registered before CreatePrimaryObject, because the scope
			// uses it to build the ClientAlignBeamPivotPoints accessor. TryAdd keeps any earlier
			// registration for this type name.
			scope.TryAddObjectFactoryMethod("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", (globalReference_, channel_, scope_) => new ClientAlignBeamPivotPoints(globalReference_, channel_, scope_));
			// The cast relies on the registered factory method above producing the accessor, so
			// the scope's object must implement IAlignBeamPivotPoints.
			return (IAlignBeamPivotPoints) scope.CreatePrimaryObject("Evbera.AutoStar.AlignBeamPivotPoints.IAlignBeamPivotPoints", channel).ObjectAccessor;
		}
	}
}
