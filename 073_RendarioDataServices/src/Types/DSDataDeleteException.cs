/*
 * Parent of the three delete-refusal exceptions and itself a DSIOException. Its constructors only
 * forward to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSDataDeleteException : DSIOException
	{
		/// <summary>
		/// Used by NewFromSqlExceptionString; message stays empty, so Message is later built from
		/// the attached DBError.
		/// </summary>
		internal DSDataDeleteException() : base()
			{ }

		internal DSDataDeleteException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSDataDeleteException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSDataDeleteException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			Severity = severity;
		}

		internal DSDataDeleteException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		protected DSDataDeleteException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
