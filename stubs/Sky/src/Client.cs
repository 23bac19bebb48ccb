// Stand-in for the vendor's Sky RPC framework (assembly Sky): the generic client through which
// generated proxies perform calls, release remote objects and subscribe to remote events.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Sky.Exceptions.Infrastructure;

namespace Sky.Rpc
{
	public interface IClient
	{
		/// <summary>
		/// Performs the call on the object named by ExecutingObject and waits for its response.
		/// A failure of the service comes back as ErrorData; a failure of the transport throws
		/// InfrastructureException.
		/// </summary>
		CallResponse PerformCall(CallRequest callRequest);

		/// <summary>
		/// Releases the remote object; never throws.
		/// </summary>
		void DestroyObject(ObjectReference reference);

		/// <summary>
		/// Registers how values of an enumeration are written in messages.
		/// </summary>
		bool TryAddEnumerationToStringMethod(string enumerationName, EnumerationToStringMethod method);
	}

	public static class ClientFactory
	{
		public static IClient CreateClient(IChannel channel, IScope scope)
		{
			return new GenericClient((TcpChannel)channel, (Scope)scope);
		}
	}

	internal sealed class GenericClient : IClient, IReferenceCodec
	{
		readonly ConcurrentDictionary<string, EnumerationToStringMethod> enumerationToStringMethods = new ConcurrentDictionary<string, EnumerationToStringMethod>();

		public GenericClient(TcpChannel channel, Scope scope)
		{
			Channel = channel;
			Scope = scope;
		}

		public TcpChannel Channel { get; }
		public Scope Scope { get; }

		public CallResponse PerformCall(CallRequest callRequest)
		{
			ObjectReference executingObject = callRequest.ExecutingObject;
			string what = $"{executingObject.ObjectType}.{callRequest.MethodName}({string.Join(", ", callRequest.Parameters.Select(p => p.Name + " = " + Wire.Format(p.Value, enumerationToStringMethods)))})";
			long remoteId = RemoteHandle.Find(executingObject).RemoteId;
			long callId = Channel.NextId();
			byte[] message = Wire.Build(writer =>
			{
				writer.Write((byte)MessageKind.Call);
				writer.Write(callId);
				writer.Write(executingObject.ObjectType);
				writer.Write(remoteId);
				writer.Write(callRequest.MethodName);
				writer.Write(callRequest.Parameters.Count);
				foreach (CallParameter parameter in callRequest.Parameters)
				{
					Wire.WriteString(writer, parameter.Name);
					Wire.WriteValue(writer, parameter.Value, this);
				}
			});
			return Wire.ReadResponse(Channel.Request(callId, message, what), this);
		}

		public void DestroyObject(ObjectReference reference)
		{
			try
			{
				long remoteId = RemoteHandle.Find(reference).RemoteId;
				if (remoteId != ServiceConnection.PrimaryObjectId && Channel.IsConnected)
				{
					Channel.Send(Wire.Build(writer =>
					{
						writer.Write((byte)MessageKind.Destroy);
						writer.Write(remoteId);
					}), "Destroy");
				}
			}
			catch (Exception)
			{
				// Proxies release their objects from finalizers, where nothing may be thrown; a
				// closed channel has released them already.
			}
		}

		public bool TryAddEnumerationToStringMethod(string enumerationName, EnumerationToStringMethod method)
		{
			return enumerationToStringMethods.TryAdd(enumerationName, method);
		}

		/// <summary>
		/// Subscribes to an event of a remote object; returns the subscription number.
		/// </summary>
		public long Subscribe(ObjectReference reference, string eventName, Action<EventInvocationRequest> onEvent)
		{
			long remoteId = RemoteHandle.Find(reference).RemoteId;
			long callId = Channel.NextId();
			long subscriptionId = Channel.NextId();
			Channel.AddSubscription(subscriptionId, reader =>
			{
				var request = new EventInvocationRequest();
				for (int count = reader.ReadInt32(); count > 0; count--)
				{
					request.AddArgument(new EventArgument(Wire.ReadValue(reader, this)));
				}
				onEvent(request);
			});
			byte[] message = Wire.Build(writer =>
			{
				writer.Write((byte)MessageKind.Subscribe);
				writer.Write(callId);
				writer.Write(reference.ObjectType);
				writer.Write(remoteId);
				writer.Write(eventName);
				writer.Write(subscriptionId);
			});
			try
			{
				ThrowOnFailure(Wire.ReadResponse(Channel.Request(callId, message, $"Subscribing to {reference.ObjectType}.{eventName}"), this));
			}
			catch (Exception)
			{
				Channel.RemoveSubscription(subscriptionId);
				throw;
			}
			return subscriptionId;
		}

		public void Unsubscribe(long subscriptionId, string eventName)
		{
			Channel.RemoveSubscription(subscriptionId);
			if (!Channel.IsConnected)
			{
				return;
			}
			long callId = Channel.NextId();
			byte[] message = Wire.Build(writer =>
			{
				writer.Write((byte)MessageKind.Unsubscribe);
				writer.Write(callId);
				writer.Write(subscriptionId);
			});
			ThrowOnFailure(Wire.ReadResponse(Channel.Request(callId, message, $"Unsubscribing from {eventName}"), this));
		}

		static void ThrowOnFailure(CallResponse response)
		{
			if (response.IsFailure)
			{
				throw new UnknownException(response.ErrorData.Message);
			}
		}

		void IReferenceCodec.Write(BinaryWriter writer, ObjectReference reference)
		{
			writer.Write(reference.ObjectType);
			writer.Write(RemoteHandle.Find(reference).RemoteId);
			writer.Write((int)reference.ObjectLifetime);
		}

		ObjectReference IReferenceCodec.Read(BinaryReader reader)
		{
			string objectType = reader.ReadString();
			long remoteId = reader.ReadInt64();
			return Scope.CreateProxy(objectType, remoteId, (ObjectLifetime)reader.ReadInt32(), Channel);
		}
	}

	/// <summary>
	/// A remote event with one argument, seen by the client as an event of the proxy: the first
	/// handler added subscribes at the service, removing the last one unsubscribes.
	/// </summary>
	public class SubscriberEvent<T>
	{
		readonly GenericClient client;
		readonly ObjectReference reference;
		readonly string eventName;
		readonly Func<GenericValue, T> specialize;
		readonly object sync = new object();
		EventHandler<T> handlers;
		long subscriptionId;

		public SubscriberEvent(IScope scope, IClient client, ObjectReference reference, string eventName, Func<GenericValue, T> specialize)
		{
			this.client = (GenericClient)client;
			this.reference = reference;
			this.eventName = eventName;
			this.specialize = specialize;
		}

		public void Add(EventHandler<T> handler)
		{
			lock (sync)
			{
				if (handlers == null)
				{
					subscriptionId = client.Subscribe(reference, eventName, Raise);
				}
				handlers += handler;
			}
		}

		public void Remove(EventHandler<T> handler)
		{
			lock (sync)
			{
				if (handlers == null)
				{
					return;
				}
				handlers -= handler;
				if (handlers == null)
				{
					client.Unsubscribe(subscriptionId, eventName);
				}
			}
		}

		void Raise(EventInvocationRequest request)
		{
			T argument = specialize(request.Arguments.Count > 0 ? request.Arguments[0].Value : GenericValue.Void);
			handlers?.Invoke(this, argument);
		}
	}

	/// <summary>
	/// A remote event without argument; see SubscriberEvent&lt;T&gt;.
	/// </summary>
	public class SubscriberEvent
	{
		readonly SubscriberEvent<EventArgs> inner;
		readonly ConcurrentDictionary<EventHandler, EventHandler<EventArgs>> wrappers = new ConcurrentDictionary<EventHandler, EventHandler<EventArgs>>();

		public SubscriberEvent(IScope scope, IClient client, ObjectReference reference, string eventName)
		{
			inner = new SubscriberEvent<EventArgs>(scope, client, reference, eventName, value => EventArgs.Empty);
		}

		public void Add(EventHandler handler)
		{
			EventHandler<EventArgs> wrapper = (sender, e) => handler(sender, e);
			if (wrappers.TryAdd(handler, wrapper))
			{
				inner.Add(wrapper);
			}
		}

		public void Remove(EventHandler handler)
		{
			EventHandler<EventArgs> wrapper;
			if (wrappers.TryRemove(handler, out wrapper))
			{
				inner.Remove(wrapper);
			}
		}
	}
}
