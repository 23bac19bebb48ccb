/*
 * A DSDataWriteException subclass with forwarding constructors only. TagCollection.Add throws it
 * on a duplicate tag, and the factory picks it for the matching class name.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSUniquenessViolationException : DSDataWriteException
	{
		internal DSUniquenessViolationException() : base()
		{ }

		internal DSUniquenessViolationException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSUniquenessViolationException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSUniquenessViolationException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			// Set through Severity, so Unknown becomes Error.
			Severity = severity;
		}

		internal DSUniquenessViolationException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSUniquenessViolationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
