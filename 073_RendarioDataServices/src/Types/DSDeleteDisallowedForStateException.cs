/*
 * A DSDataDeleteException subclass whose constructors only forward. NewFromSqlExceptionString
 * creates it when the database error's class name is DSDeleteDisallowedForStateException.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSDeleteDisallowedForStateException : DSDataDeleteException
	{
		/// <summary>
		/// Used by the factory; the empty message makes Message fall back to DBError text.
		/// </summary>
		internal DSDeleteDisallowedForStateException() : base()
		{ }

		internal DSDeleteDisallowedForStateException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSDeleteDisallowedForStateException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSDeleteDisallowedForStateException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			Severity = severity;
		}

		internal DSDeleteDisallowedForStateException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSDeleteDisallowedForStateException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
