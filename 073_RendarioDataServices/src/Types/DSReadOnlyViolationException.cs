/*
 * A DSDataWriteException subclass with forwarding constructors only. TagCollection throws it when
 * its tags are locked, and the factory picks it for the matching class name.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSReadOnlyViolationException : DSDataWriteException
	{
		internal DSReadOnlyViolationException() : base()
		{ }

		internal DSReadOnlyViolationException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSReadOnlyViolationException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSReadOnlyViolationException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			// The Severity setter turns Unknown into Error.
			Severity = severity;
		}

		internal DSReadOnlyViolationException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSReadOnlyViolationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
