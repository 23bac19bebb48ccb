// Stand-in for the vendor's Sky RPC framework (assembly Sky): the exception types that callers
// throw and catch. Written from the callers in this repository.
using System;

namespace Sky.Exceptions
{
	/// <summary>
	/// An error that a service declares and that travels to the client by its type name.
	/// </summary>
	public class CustomException : Exception
	{
		public CustomException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// A value handed to the framework is not valid (e.g. null where a value is required).
	/// </summary>
	public class InvalidArgumentException : Exception
	{
		public InvalidArgumentException(string message) : base(message)
		{
		}
	}
}

namespace Sky.Exceptions.Infrastructure
{
	/// <summary>
	/// The transport failed: no connection, connection lost, channel closed, or a reply that does
	/// not fit the call.
	/// </summary>
	public class InfrastructureException : Exception
	{
		public InfrastructureException(string message) : base(message)
		{
		}

		public InfrastructureException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A failure reported by the service whose type the client does not know.
	/// </summary>
	public class UnknownException : InfrastructureException
	{
		public UnknownException(string message) : base(message)
		{
		}
	}
}
