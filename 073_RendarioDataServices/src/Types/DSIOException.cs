/*
 * A DSException subclass and parent of the read, write and delete exception groups. Every
 * constructor only forwards to DSException.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSIOException : DSException
	{
		/// <summary>
		/// The factory's path: Message later comes from DBError.
		/// </summary>
		internal DSIOException() : base()
			{ }

		internal DSIOException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSIOException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSIOException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			Severity = severity;
		}

		internal DSIOException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSIOException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
