using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Orc.CSharp
{
   /// <summary>
    /// This class capsules ORC Api and ORC Api-specific errors.
    /// </summary>
    internal class ApiError
    {
        #region Private fields

        /// <summary>
        /// Readonly and created in the constructor, so OptionalFields is never null. Callers add
        /// fields to this instance instead of replacing the list.
        /// </summary>
        private readonly OptionalFields optionalFields;

        #endregion

        #region Public constructor and properties

        /// <summary>
        /// Initializes a new instance of ApiError class.
        /// </summary>
        public ApiError()
        {
            optionalFields = new OptionalFields();
        }

        /// <summary>
        /// Gets or sets the API Error Code.
        /// </summary>
        public ApiErrorCode ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the API Error Description.
        /// </summary>
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Gets the optional fields.
        /// </summary>
        public OptionalFields OptionalFields
        {
            get { return optionalFields; }
        }

        #endregion
    }
}
