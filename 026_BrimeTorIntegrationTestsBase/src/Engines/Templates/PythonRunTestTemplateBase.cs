using System;
using System.Globalization;
using System.Text;

namespace BrimeTor.IntegrationTests.Base.Engines.Templates
{
    /// <summary>
    /// Base class of the preprocessed T4 template: collects the written text.
    /// </summary>
    public class PythonRunTestTemplateBase
    {
        private StringBuilder generationEnvironment;

        protected StringBuilder GenerationEnvironment
        {
            get { return generationEnvironment ?? (generationEnvironment = new StringBuilder()); }
        }

        public ToStringInstanceHelper ToStringHelper { get; } = new ToStringInstanceHelper();

        public void Write(string textToAppend)
        {
            GenerationEnvironment.Append(textToAppend);
        }

        /// <summary>
        /// Turns values into text with the invariant culture.
        /// </summary>
        public class ToStringInstanceHelper
        {
            public string ToStringWithCulture(object objectToConvert)
            {
                if (objectToConvert == null)
                {
                    throw new ArgumentNullException(nameof(objectToConvert));
                }

                return objectToConvert is IConvertible convertible ? convertible.ToString(CultureInfo.InvariantCulture) : objectToConvert.ToString();
            }
        }
    }
}
