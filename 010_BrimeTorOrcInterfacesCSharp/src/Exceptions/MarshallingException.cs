/*
 * Wraps an encoding or decoding failure with a fixed message and MarshallingError; the cause is
 * available only as InnerException.
 */
using System;

namespace BrimeTor.Orc.Interfaces.CSharp.Exceptions
{
	public class MarshallingException : ApiException
	{
		#region Constants
		private const string DefaultErrorMessage = "An error occurred during data encoding/decoding.";
		#endregion

		#region Construction
		public MarshallingException(Exception innerException)
			: base(ApiErrorCode.MarshallingError, DefaultErrorMessage, innerException)
		{
		}
		#endregion
	}
}
