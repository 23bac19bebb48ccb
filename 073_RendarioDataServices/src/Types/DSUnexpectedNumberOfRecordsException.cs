/*
 * A DSDataReadException subclass whose constructors only forward. NewFromSqlExceptionString
 * creates it when the database error's class name is DSUnexpectedNumberOfRecordsException, leaving
 * Message to the DBError.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSUnexpectedNumberOfRecordsException : DSDataReadException
	{
		internal DSUnexpectedNumberOfRecordsException() : base()
		{ }

		internal DSUnexpectedNumberOfRecordsException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSUnexpectedNumberOfRecordsException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSUnexpectedNumberOfRecordsException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			Severity = severity;
		}

		internal DSUnexpectedNumberOfRecordsException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		/// <summary>
		/// Chains to DSException, which restores DBError, message and severity.
		/// </summary>
		protected DSUnexpectedNumberOfRecordsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

	}
}
