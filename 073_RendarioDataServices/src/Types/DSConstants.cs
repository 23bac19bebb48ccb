using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Rendario.DataServices.Types
{
    public class DSConstants
    {
        /// <summary>
        /// The cultural information used to ensure explicit dates and number format.
        /// </summary>

        public const string DSCultureName = "en-US";

        /// <summary>
        /// A fixed en-US culture, so dates and numbers format and parse the same whatever the
        /// machine's locale.
        /// </summary>
        public static readonly CultureInfo DSCultureInfo = new CultureInfo(DSCultureName, false);
    }
}
