/*
 * A DSException with nothing of its own; every constructor only forwards.
 * NewFromSqlExceptionString creates it through the parameterless constructor when the parsed class
 * name is DSArgumentException.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSArgumentException : DSException
	{
		internal DSArgumentException() : base()
		{ }

		internal DSArgumentException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSArgumentException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}
		
		internal DSArgumentException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			// The Severity setter stores Error when given Unknown.
			Severity = severity;
		}

				internal DSArgumentException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSArgumentException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
