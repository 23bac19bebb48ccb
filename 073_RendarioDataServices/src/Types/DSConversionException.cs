/*
 * A direct DSException subclass whose constructors only forward. NewFromSqlExceptionString builds
 * it through the parameterless constructor when the database error names DSConversionException, so
 * Message comes from the DBError.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSConversionException : DSException
	{
		internal DSConversionException() : base()
		{ }

		internal DSConversionException(string message) : base(message)
		{
			// Message reads this field, not the base Exception message.
			this.message = message;
		}

		internal DSConversionException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSConversionException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			Severity = severity;
		}

		internal DSConversionException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSConversionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
