/*
 * A DSIOException subclass and parent of the not-found and unexpected-record-count exceptions. Its
 * constructors only forward to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSDataReadException : DSIOException
	{
		/// <summary>
		/// The factory's path: no message, so Message derives from DBError.
		/// </summary>
		internal DSDataReadException() : base()
			{ }

		internal DSDataReadException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSDataReadException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSDataReadException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			Severity = severity;
		}

		internal DSDataReadException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSDataReadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
