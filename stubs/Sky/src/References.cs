// Stand-in for the vendor's Sky RPC framework (assembly Sky): object references, by which calls
// name the object they run on and by which services hand out objects. Written from the callers
// in this repository; the callers spell the lifetime of handed-out objects in several ways,
// which are aliases of equal value here.
using System.Runtime.CompilerServices;
using Sky.Exceptions.Infrastructure;

namespace Sky.Rpc
{
	/// <summary>
	/// Lifetime of a referenced object. Every spelling the callers use names the lifetime of an
	/// object a call hands out, which lives until its client proxies are destroyed.
	/// </summary>
	public enum ObjectLifetime
	{
		Transient,
		TRANSIENT = Transient,
		Transitory = Transient,
		TransientLocal = Transient,
		InvocationResult = Transient,
		PerCall = Transient,
		CallInstance = Transient,
		Scoped = Transient,
		External = Transient,
		Primary = Transient,
		Secondary = Transient
	}

	/// <summary>
	/// Names an object: its interface type name, the object that identifies it locally and the
	/// object that is called (the implementation in a service, the proxy in a client).
	/// </summary>
	public class ObjectReference
	{
		internal ObjectReference(string objectType, object localObjectId, object objectAccessor, ObjectLifetime objectLifetime)
		{
			ObjectType = objectType;
			LocalObjectId = localObjectId;
			ObjectAccessor = objectAccessor;
			ObjectLifetime = objectLifetime;
		}

		public string ObjectType { get; }
		public object LocalObjectId { get; }
		public object ObjectAccessor { get; }
		public ObjectLifetime ObjectLifetime { get; }
	}

	public static class ObjectReferenceFactory
	{
		public static ObjectReference CreateLocalReference(string objectType, object localObjectId, object owner, ObjectLifetime objectLifetime = ObjectLifetime.Transient)
		{
			return new ObjectReference(objectType, localObjectId, owner, objectLifetime);
		}

		/// <summary>
		/// A new reference to the same object.
		/// </summary>
		public static ObjectReference CreateLocalReference(ObjectReference reference)
		{
			return new ObjectReference(reference.ObjectType, reference.LocalObjectId, reference.ObjectAccessor, reference.ObjectLifetime);
		}
	}

	public static class ObjectReferenceChecker
	{
		public static void Check(ObjectReference reference, ObjectLifetime expectedLifetime)
		{
			if (reference == null || reference.ObjectLifetime != expectedLifetime)
			{
				throw new InfrastructureException($"Expected a reference of lifetime {expectedLifetime}.");
			}
		}
	}

	/// <summary>
	/// A client proxy of a remote object.
	/// </summary>
	public interface IClientObject
	{
		ObjectReference LocalReference { get; }
		void Destroy();
	}

	/// <summary>
	/// Which remote object a proxy's local object id stands for.
	/// </summary>
	internal sealed class RemoteHandle
	{
		static readonly ConditionalWeakTable<object, RemoteHandle> handles = new ConditionalWeakTable<object, RemoteHandle>();

		RemoteHandle(long remoteId)
		{
			RemoteId = remoteId;
		}

		public long RemoteId { get; }

		public static void Register(object localObjectId, long remoteId)
		{
			handles.Add(localObjectId, new RemoteHandle(remoteId));
		}

		public static RemoteHandle Find(ObjectReference reference)
		{
			RemoteHandle handle;
			if (reference == null || reference.LocalObjectId == null || !handles.TryGetValue(reference.LocalObjectId, out handle))
			{
				throw new InfrastructureException($"The reference to {reference?.ObjectType} names no remote object.");
			}
			return handle;
		}
	}
}
