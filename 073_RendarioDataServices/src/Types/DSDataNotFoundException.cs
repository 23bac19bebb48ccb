/*
 * A DSDataReadException subclass with forwarding constructors only. The factory picks it when the
 * parsed class name is DSDataNotFoundException.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSDataNotFoundException : DSDataReadException
	{
		internal DSDataNotFoundException() : base()
		{ }

		internal DSDataNotFoundException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSDataNotFoundException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSDataNotFoundException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			// Setting through Severity turns Unknown into Error.
			Severity = severity;
		}

		internal DSDataNotFoundException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSDataNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
