// Stand-in for the vendor's Sky RPC framework (assembly Sky): the scope in which clients register
// how to make proxies for interface names, and which makes the primary object of a service.
using System.Collections.Concurrent;
using Sky.Exceptions.Infrastructure;

namespace Sky.Rpc
{
	public interface IScope
	{
		bool TryAddObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod);

		/// <summary>
		/// Registers the service adapter for an interface, for serving objects of it from this
		/// process.
		/// </summary>
		bool TryAddSpecificService(string objectType, ISpecificService specificService);

		/// <summary>
		/// The proxy of the service's primary object of the given interface, in an ObjectReference
		/// whose ObjectAccessor is the proxy.
		/// </summary>
		ObjectReference CreatePrimaryObject(string objectType, IChannel channel);
	}

	public static class ScopeFactory
	{
		public static IScope DefaultScope { get; } = new Scope();
	}

	internal sealed class Scope : IScope
	{
		readonly ConcurrentDictionary<string, ObjectFactoryMethod> factoryMethods = new ConcurrentDictionary<string, ObjectFactoryMethod>();
		readonly ConcurrentDictionary<string, ISpecificService> specificServices = new ConcurrentDictionary<string, ISpecificService>();

		public bool TryAddObjectFactoryMethod(string objectType, ObjectFactoryMethod factoryMethod)
		{
			return factoryMethods.TryAdd(objectType, factoryMethod);
		}

		public bool TryAddSpecificService(string objectType, ISpecificService specificService)
		{
			return specificServices.TryAdd(objectType, specificService);
		}

		public ObjectReference CreatePrimaryObject(string objectType, IChannel channel)
		{
			if (!channel.IsConnected)
			{
				throw new InfrastructureException($"Cannot create {objectType}: the channel is closed.");
			}
			return CreateProxy(objectType, ServiceConnection.PrimaryObjectId, ObjectLifetime.Transient, (TcpChannel)channel);
		}

		/// <summary>
		/// Makes the proxy of a remote object through the factory registered for its interface.
		/// </summary>
		internal ObjectReference CreateProxy(string objectType, long remoteId, ObjectLifetime lifetime, TcpChannel channel)
		{
			ObjectFactoryMethod factoryMethod;
			if (!factoryMethods.TryGetValue(objectType, out factoryMethod))
			{
				throw new InfrastructureException($"No client is registered for {objectType}.");
			}
			var globalReference = new ObjectReference(objectType, null, null, lifetime);
			var proxy = (IClientObject)factoryMethod(globalReference, channel, this);
			object localObjectId = proxy.LocalReference.LocalObjectId;
			RemoteHandle.Register(localObjectId, remoteId);
			return new ObjectReference(objectType, localObjectId, proxy, lifetime);
		}
	}
}
