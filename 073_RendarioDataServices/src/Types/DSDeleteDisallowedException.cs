/*
 * A DSDataDeleteException subclass with forwarding constructors only. NewFromSqlExceptionString
 * picks it when the parsed class name is DSDeleteDisallowedException.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSDeleteDisallowedException : DSDataDeleteException
	{
		internal DSDeleteDisallowedException() : base()
		{ }

		internal DSDeleteDisallowedException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSDeleteDisallowedException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSDeleteDisallowedException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			// The Severity setter maps Unknown to Error.
			Severity = severity;
		}

		internal DSDeleteDisallowedException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSDeleteDisallowedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
