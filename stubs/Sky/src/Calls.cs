// Stand-in for the vendor's Sky RPC framework (assembly Sky): the call, response and event
// records that generated clients and services exchange. Written from the callers in this
// repository.
using System;
using System.Collections.Generic;

namespace Sky.Rpc
{
	public class CallParameter
	{
		public CallParameter(string name, GenericValue value)
		{
			Name = name;
			Value = value;
		}

		public string Name { get; }
		public GenericValue Value { get; }
	}

	public class CallRequest
	{
		readonly List<CallParameter> parameters = new List<CallParameter>();

		public ObjectReference ExecutingObject { get; set; }
		public string MethodName { get; set; }
		public IList<CallParameter> Parameters => parameters;

		public void AddParameter(CallParameter parameter)
		{
			parameters.Add(parameter);
		}
	}

	/// <summary>
	/// An error carried back to the caller by the full name of its exception type.
	/// </summary>
	public class ErrorData
	{
		public string ExceptionType { get; set; }
		public string Message { get; set; }
	}

	public class CallResponse
	{
		public GenericValue ReturnValue { get; set; }
		public ErrorData ErrorData { get; set; }
		public bool IsFailure => ErrorData != null;
	}

	/// <summary>
	/// A method by name and number of parameters.
	/// </summary>
	public struct MethodSignature : IEquatable<MethodSignature>
	{
		public MethodSignature(string name, int parameterCount)
		{
			Name = name;
			ParameterCount = parameterCount;
		}

		public string Name { get; }
		public int ParameterCount { get; }

		public bool Equals(MethodSignature other) => Name == other.Name && ParameterCount == other.ParameterCount;
		public override bool Equals(object obj) => obj is MethodSignature other && Equals(other);
		public override int GetHashCode() => (Name ?? "").GetHashCode() * 31 + ParameterCount;
		public override string ToString() => $"{Name}/{ParameterCount}";
	}

	public delegate CallResponse CallHandler(CallRequest callRequest);

	/// <summary>
	/// Makes the client proxy for an object reference that arrived over a channel.
	/// </summary>
	public delegate object ObjectFactoryMethod(ObjectReference globalReference, IChannel channel, IScope scope);

	/// <summary>
	/// How a service delivers an event. The stand-in delivers every event to each subscriber of
	/// the object it was registered on, so all spellings the callers use are aliases.
	/// </summary>
	public enum EventMode
	{
		PerObject,
		MultiCast = PerObject,
		EventBroadcastReceiver = PerObject,
		EnabledAtLowPriority = PerObject
	}

	public class EventRegistrationRequest
	{
		public ObjectReference ExecutingObject { get; set; }
	}

	public class EventArgument
	{
		public EventArgument(GenericValue value)
		{
			Value = value;
		}

		public GenericValue Value { get; }
	}

	public class EventInvocationRequest
	{
		readonly List<EventArgument> arguments = new List<EventArgument>();

		public IList<EventArgument> Arguments => arguments;

		public void AddArgument(EventArgument argument)
		{
			arguments.Add(argument);
		}
	}

	public delegate void EventInvocationHandler(EventInvocationRequest eventInvocationRequest);

	public delegate void SpecificEventUnregistrationMethod();

	/// <summary>
	/// Attaches a subscriber to the object named in the request and returns how to detach it.
	/// </summary>
	public delegate SpecificEventUnregistrationMethod SpecificEventRegistrationMethod(EventRegistrationRequest eventRegistrationRequest, EventInvocationHandler eventInvocationHandler);

	/// <summary>
	/// Names the service a client interface belongs to.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface)]
	public sealed class SkyServiceClientAttribute : Attribute
	{
		public SkyServiceClientAttribute(string serviceName)
		{
			ServiceName = serviceName;
		}

		public string ServiceName { get; }
	}
}
