/*
 * A DSIOException subclass and parent of the uniqueness, constraint and read-only violation
 * exceptions. Its constructors only forward to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSDataWriteException : DSIOException
	{
		/// <summary>
		/// The factory's path: Message later comes from the attached DBError.
		/// </summary>
		internal DSDataWriteException() : base()
			{ }

		internal DSDataWriteException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSDataWriteException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSDataWriteException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			Severity = severity;
		}

		internal DSDataWriteException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSDataWriteException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
