// Stand-in for the vendor's Sky RPC framework (assembly Sky): the service end. Generated service
// adapters (ISpecificService) bind their handlers to a generic service; a ServiceHost serves it
// over TCP, with the primary objects that clients reach through IScope.CreatePrimaryObject.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using Sky.Exceptions.Infrastructure;

namespace Sky.Rpc
{
	public interface IService
	{
		bool TryAddSpecificMethod(string objectType, MethodSignature signature, CallHandler handler);
		bool TryAddSpecificEvent(string objectType, string eventName, EventMode eventMode, SpecificEventRegistrationMethod registrationMethod);
		bool TryAddEnumerationToStringMethod(string enumerationName, EnumerationToStringMethod method);

		/// <summary>
		/// Binds the adapter of another interface too, unless one is bound for it already.
		/// </summary>
		bool TryAddSpecificService(string objectType, ISpecificService specificService);
	}

	/// <summary>
	/// A generated service adapter for one interface.
	/// </summary>
	public interface ISpecificService
	{
		void Bind(IService genericService);
	}

	/// <summary>
	/// The handlers of all interfaces a service serves.
	/// </summary>
	public sealed class GenericService : IService
	{
		readonly ConcurrentDictionary<string, CallHandler> methods = new ConcurrentDictionary<string, CallHandler>();
		readonly ConcurrentDictionary<string, SpecificEventRegistrationMethod> events = new ConcurrentDictionary<string, SpecificEventRegistrationMethod>();
		readonly ConcurrentDictionary<string, EnumerationToStringMethod> enumerationToStringMethods = new ConcurrentDictionary<string, EnumerationToStringMethod>();
		readonly ConcurrentDictionary<string, ISpecificService> specificServices = new ConcurrentDictionary<string, ISpecificService>();

		public bool TryAddSpecificMethod(string objectType, MethodSignature signature, CallHandler handler)
		{
			return methods.TryAdd(objectType + "." + signature, handler);
		}

		public bool TryAddSpecificEvent(string objectType, string eventName, EventMode eventMode, SpecificEventRegistrationMethod registrationMethod)
		{
			return events.TryAdd(objectType + "." + eventName, registrationMethod);
		}

		public bool TryAddEnumerationToStringMethod(string enumerationName, EnumerationToStringMethod method)
		{
			return enumerationToStringMethods.TryAdd(enumerationName, method);
		}

		public bool TryAddSpecificService(string objectType, ISpecificService specificService)
		{
			if (!specificServices.TryAdd(objectType, specificService))
			{
				return false;
			}
			specificService.Bind(this);
			return true;
		}

		internal CallHandler FindMethod(string objectType, MethodSignature signature)
		{
			CallHandler handler;
			return methods.TryGetValue(objectType + "." + signature, out handler) ? handler : null;
		}

		internal SpecificEventRegistrationMethod FindEvent(string objectType, string eventName)
		{
			SpecificEventRegistrationMethod registrationMethod;
			return events.TryGetValue(objectType + "." + eventName, out registrationMethod) ? registrationMethod : null;
		}

		internal string Format(GenericValue value)
		{
			return Wire.Format(value, enumerationToStringMethods);
		}
	}

	/// <summary>
	/// Serves a GenericService to clients over TCP on the loopback address.
	/// </summary>
	public sealed class ServiceHost : IDisposable
	{
		readonly TcpListener listener;
		readonly ConcurrentDictionary<string, object> primaryObjects = new ConcurrentDictionary<string, object>();
		readonly ConcurrentDictionary<ServiceConnection, bool> connections = new ConcurrentDictionary<ServiceConnection, bool>();

		/// <summary>
		/// A host on the given port; port 0 takes a free one (see Port after Start).
		/// </summary>
		public ServiceHost(int port)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public GenericService Service { get; } = new GenericService();

		public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

		/// <summary>
		/// Optional writer of one line per call, for following the traffic.
		/// </summary>
		public TextWriter Log { get; set; }

		/// <summary>
		/// The object that calls on the primary object of the given interface run on.
		/// </summary>
		public void AddPrimaryObject(string objectType, object implementation)
		{
			primaryObjects[objectType] = implementation;
		}

		public void Start()
		{
			listener.Start();
			new Thread(AcceptLoop) { IsBackground = true, Name = "Sky service host" }.Start();
		}

		public void Dispose()
		{
			listener.Stop();
			foreach (ServiceConnection connection in connections.Keys)
			{
				connection.Close();
			}
		}

		internal object FindPrimaryObject(string objectType)
		{
			object implementation;
			return primaryObjects.TryGetValue(objectType, out implementation) ? implementation : null;
		}

		internal void Remove(ServiceConnection connection)
		{
			bool removed;
			connections.TryRemove(connection, out removed);
		}

		void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient tcpClient = listener.AcceptTcpClient();
					tcpClient.NoDelay = true;
					var connection = new ServiceConnection(this, tcpClient);
					connections[connection] = true;
					connection.Start();
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}
	}

	/// <summary>
	/// One client's connection: runs its calls, each on a thread of its own, and keeps the
	/// objects handed out to it and its event subscriptions.
	/// </summary>
	internal sealed class ServiceConnection : IReferenceCodec
	{
		/// <summary>
		/// The number by which a client names the primary object of an interface.
		/// </summary>
		public const long PrimaryObjectId = 0;

		sealed class HandedOutObject
		{
			public object Accessor;
			public int Count;
		}

		sealed class IdentityComparer : IEqualityComparer<object>
		{
			public new bool Equals(object x, object y) => ReferenceEquals(x, y);
			public int GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
		}

		readonly ServiceHost host;
		readonly TcpClient tcpClient;
		readonly NetworkStream stream;
		readonly object writeLock = new object();
		readonly object objectsLock = new object();
		readonly Dictionary<long, HandedOutObject> objects = new Dictionary<long, HandedOutObject>();
		readonly Dictionary<object, long> objectIds = new Dictionary<object, long>(new IdentityComparer());
		readonly ConcurrentDictionary<long, SpecificEventUnregistrationMethod> subscriptions = new ConcurrentDictionary<long, SpecificEventUnregistrationMethod>();
		long lastObjectId;
		volatile bool open = true;

		public ServiceConnection(ServiceHost host, TcpClient tcpClient)
		{
			this.host = host;
			this.tcpClient = tcpClient;
			stream = tcpClient.GetStream();
		}

		public void Start()
		{
			new Thread(ReadLoop) { IsBackground = true, Name = "Sky service connection" }.Start();
		}

		public void Close()
		{
			if (!open)
			{
				return;
			}
			open = false;
			try
			{
				tcpClient.Close();
			}
			catch (Exception)
			{
			}
			foreach (long subscriptionId in subscriptions.Keys)
			{
				Unsubscribe(subscriptionId);
			}
			host.Remove(this);
		}

		void ReadLoop()
		{
			try
			{
				byte[] payload;
				while ((payload = Wire.ReadFrame(stream)) != null)
				{
					var reader = new BinaryReader(new MemoryStream(payload));
					switch ((MessageKind)reader.ReadByte())
					{
						case MessageKind.Call:
							// A call may block (a task's Execute) while the client pauses or aborts
							// it through another call.
							new Thread(() => Run(reader)) { IsBackground = true }.Start();
							break;
						case MessageKind.Destroy:
							Release(reader.ReadInt64());
							break;
						case MessageKind.Subscribe:
							Subscribe(reader);
							break;
						case MessageKind.Unsubscribe:
							long callId = reader.ReadInt64();
							Unsubscribe(reader.ReadInt64());
							Respond(callId, new CallResponse { ReturnValue = GenericValue.Void });
							break;
					}
				}
			}
			catch (Exception)
			{
				// A broken connection ends like a closed one.
			}
			Close();
		}

		void Run(BinaryReader reader)
		{
			long callId = reader.ReadInt64();
			CallResponse response;
			try
			{
				string objectType = reader.ReadString();
				object target = Find(objectType, reader.ReadInt64());
				var request = new CallRequest
				{
					ExecutingObject = new ObjectReference(objectType, target, target, ObjectLifetime.Transient),
					MethodName = reader.ReadString()
				};
				for (int count = reader.ReadInt32(); count > 0; count--)
				{
					string name = Wire.ReadString(reader);
					request.AddParameter(new CallParameter(name, Wire.ReadValue(reader, this)));
				}
				var signature = new MethodSignature(request.MethodName, request.Parameters.Count);
				CallHandler handler = host.Service.FindMethod(objectType, signature);
				if (handler == null)
				{
					throw new UnknownException($"{objectType} has no method {signature}.");
				}
				host.Log?.WriteLine($"{objectType}.{request.MethodName}({string.Join(", ", System.Linq.Enumerable.Select(request.Parameters, p => p.Name + " = " + host.Service.Format(p.Value)))})");
				response = handler(request) ?? new CallResponse { ReturnValue = GenericValue.Void };
			}
			catch (Exception exception)
			{
				// An exception the adapter does not turn into ErrorData still reaches the client,
				// by the name of its type.
				response = Failure(exception);
			}
			Respond(callId, response);
		}

		void Subscribe(BinaryReader reader)
		{
			long callId = reader.ReadInt64();
			CallResponse response = new CallResponse { ReturnValue = GenericValue.Void };
			try
			{
				string objectType = reader.ReadString();
				object target = Find(objectType, reader.ReadInt64());
				string eventName = reader.ReadString();
				long subscriptionId = reader.ReadInt64();
				SpecificEventRegistrationMethod registrationMethod = host.Service.FindEvent(objectType, eventName);
				if (registrationMethod == null)
				{
					throw new UnknownException($"{objectType} has no event {eventName}.");
				}
				var request = new EventRegistrationRequest
				{
					ExecutingObject = new ObjectReference(objectType, target, target, ObjectLifetime.Transient)
				};
				subscriptions[subscriptionId] = registrationMethod(request, invocation => SendEvent(subscriptionId, invocation));
			}
			catch (Exception exception)
			{
				response = Failure(exception);
			}
			Respond(callId, response);
		}

		void Unsubscribe(long subscriptionId)
		{
			SpecificEventUnregistrationMethod unregistrationMethod;
			if (subscriptions.TryRemove(subscriptionId, out unregistrationMethod))
			{
				unregistrationMethod();
			}
		}

		void SendEvent(long subscriptionId, EventInvocationRequest invocation)
		{
			byte[] message = Wire.Build(writer =>
			{
				writer.Write((byte)MessageKind.Event);
				writer.Write(subscriptionId);
				writer.Write(invocation.Arguments.Count);
				foreach (EventArgument argument in invocation.Arguments)
				{
					Wire.WriteValue(writer, argument.Value, this);
				}
			});
			Send(message);
		}

		void Respond(long callId, CallResponse response)
		{
			byte[] message;
			try
			{
				message = Wire.Build(writer => Wire.WriteResponse(writer, callId, response, this));
			}
			catch (Exception exception)
			{
				message = Wire.Build(writer => Wire.WriteResponse(writer, callId, Failure(exception), this));
			}
			Send(message);
		}

		static CallResponse Failure(Exception exception)
		{
			return new CallResponse
			{
				ErrorData = new ErrorData { ExceptionType = exception.GetType().FullName, Message = exception.Message }
			};
		}

		void Send(byte[] message)
		{
			try
			{
				lock (writeLock)
				{
					Wire.WriteFrame(stream, message);
				}
			}
			catch (Exception)
			{
				// The client is gone; what it would have received is dropped.
				Close();
			}
		}

		object Find(string objectType, long objectId)
		{
			if (objectId == PrimaryObjectId)
			{
				return host.FindPrimaryObject(objectType)
					?? throw new UnknownException($"The service has no {objectType}.");
			}
			lock (objectsLock)
			{
				HandedOutObject handedOut;
				if (!objects.TryGetValue(objectId, out handedOut))
				{
					throw new UnknownException($"The object {objectId} of {objectType} does not exist (any more).");
				}
				return handedOut.Accessor;
			}
		}

		void Release(long objectId)
		{
			lock (objectsLock)
			{
				HandedOutObject handedOut;
				if (objects.TryGetValue(objectId, out handedOut) && --handedOut.Count == 0)
				{
					objects.Remove(objectId);
					objectIds.Remove(handedOut.Accessor);
				}
			}
		}

		void IReferenceCodec.Write(BinaryWriter writer, ObjectReference reference)
		{
			object accessor = reference.ObjectAccessor;
			long objectId;
			lock (objectsLock)
			{
				if (!objectIds.TryGetValue(accessor, out objectId))
				{
					objectId = ++lastObjectId;
					objectIds[accessor] = objectId;
					objects[objectId] = new HandedOutObject { Accessor = accessor };
				}
				objects[objectId].Count++;
			}
			writer.Write(reference.ObjectType);
			writer.Write(objectId);
			writer.Write((int)reference.ObjectLifetime);
		}

		ObjectReference IReferenceCodec.Read(BinaryReader reader)
		{
			string objectType = reader.ReadString();
			object target = Find(objectType, reader.ReadInt64());
			reader.ReadInt32();
			return new ObjectReference(objectType, target, target, ObjectLifetime.Transient);
		}
	}
}
