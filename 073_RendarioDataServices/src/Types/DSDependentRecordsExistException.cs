/*
 * A DSDataDeleteException subclass with forwarding constructors only. The factory selects it when
 * the parsed class name is DSDependentRecordsExistException.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
	[Serializable]
	public class DSDependentRecordsExistException : DSDataDeleteException
	{
		internal DSDependentRecordsExistException() : base()
		{ }

		internal DSDependentRecordsExistException(string message) : base(message)
		{
			this.message = message;
		}

		internal DSDependentRecordsExistException(string message, Exception inner)
			: base(message, inner)
		{
			this.message = message;
		}

		internal DSDependentRecordsExistException(string message, DSExceptionSeverity severity) : base(message)
		{
			this.message = message;
			Severity = severity;
		}

		internal DSDependentRecordsExistException(string message, Exception inner, DSExceptionSeverity severity)
			 : base(message, inner)
		{
			this.message = message;
			Severity = severity;
		}

		/// <summary>
		/// DBError, message and severity are restored by the DSException serialization constructor.
		/// </summary>
		protected DSDependentRecordsExistException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
