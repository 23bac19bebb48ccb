/*
 * A DSDataWriteException subclass. NewFromPostgresExceptionString creates it when the error text
 * contains "constraint". NewFromSqlExceptionString creates it when the parsed class name is
 * DSConstraintViolationException.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSConstraintViolationException : DSDataWriteException
	{
		internal DSConstraintViolationException() : base()
		{ }

		internal DSConstraintViolationException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSConstraintViolationException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSConstraintViolationException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			Severity = severity;
		}

		internal DSConstraintViolationException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		/// <summary>
		/// The DSException serialization constructor it chains to restores DBError, message and
		/// severity.
		/// </summary>
		protected DSConstraintViolationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
