/*
 * Base exception for the API. Every instance carries an ApiErrorCode alongside its message.
 * ToString puts a summary block from the overridable ProvideSummary in front of the usual type,
 * message, inner exception and stack trace text, so subclasses add detail lines by overriding
 * ProvideSummary alone.
 */
using System;

namespace BrimeTor.Orc.Interfaces.CSharp.Exceptions
{
	public class ApiException : Exception
	{
		#region Construction
		public ApiException(ApiErrorCode apiErrorCode, string message)
			: base(message)
		{
			this.ApiErrorCode = apiErrorCode;
		}

		public ApiException(ApiErrorCode apiErrorCode, string message, Exception innerException)
			: base(message, innerException)
		{
			this.ApiErrorCode = apiErrorCode;
		}
		#endregion
        #region Properties
        public ApiErrorCode  ApiErrorCode  { get; private set; }
        #endregion
        #region Overrides
        /// <summary>
        /// Output order: the summary lines, then "FullTypeName: message", then the inner exception
        /// after " ---&gt; " with an end marker when one is present, then the stack trace, which is
        /// empty for an exception never thrown.
        /// </summary>
        public override string ToString()
        {
            String                  summaryString = ProvideSummary();
            System.Text.StringBuilder builder     = new System.Text.StringBuilder();

            builder.Append(summaryString);
            builder.AppendLine();
			builder.AppendFormat("{0}: {1}", this.GetType().FullName, this.Message);

			if (this.InnerException != null)
			{
				builder.Append(" ---> ");
				builder.Append(this.InnerException);
				builder.AppendLine();
				builder.Append("   --- End of inner exception stack trace ---");
			}

			builder.AppendLine();
			builder.Append(this.StackTrace);

			return builder.ToString();
		}
		#endregion

        #region Protected operations
        protected virtual string ProvideSummary()
        {
            System.Text.StringBuilder   builder     = new System.Text.StringBuilder();
            
            builder.Append(this.GetType().FullName).AppendLine();
            // The code is printed with at least four hex digits, e.g. CallRoutingError gives
            // "0x0123" and MarshallingError gives "0x0215".
            builder.Append("API error code: ").AppendFormat("0x{0:X4}", (uint)this.ApiErrorCode).AppendLine();
            builder.Append("Description: " + this.Message).AppendLine();
            
            return builder.ToString();
        }
        #endregion
    }
}
