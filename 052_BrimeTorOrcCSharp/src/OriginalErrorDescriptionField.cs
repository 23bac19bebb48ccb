using System;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// This class represents an optional field containing original error description.
    /// The concept of original error description refers to generic ORC error code. 
    /// The 'original' word is used to annotate the fact that the server can be mapping non-ORC
    /// internal error description into ORC error description, but if needed to do a good job at troubleshooting
    /// we may want to see what that original error description was.
    /// </summary>
    /// <remarks>
    /// This class and its methods are thread-safe.
    /// </remarks>
    internal class OriginalErrorDescriptionField : OptionalField
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="originalErrorDescription">ORC error description.</param>
        public OriginalErrorDescriptionField(string originalErrorDescription)
            : base(OptionalFieldType.OriginalErrorDescription)
        {
            // The description is stored as given, with no trimming. Null and the empty string both
            // make the field count as empty. A string of only spaces does not.
            this.OriginalErrorDescription = originalErrorDescription;
        }

        /// <summary>
        /// Gets the original error description being represented.
        /// </summary>
        public string OriginalErrorDescription { get; private set; }

        protected override bool GetIsEmpty()
        {
            // String.IsNullOrEmpty treats whitespace as content, so a description of spaces is not
            // empty.
            return (String.IsNullOrEmpty(this.OriginalErrorDescription));
        }
    }
}
