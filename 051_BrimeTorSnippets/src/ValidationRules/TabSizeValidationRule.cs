/*
 * A WPF binding validation rule for a tab size field. Text that doesn't parse as an integer fails
 * with "Not a number.", and numbers below MinSize fail.
 */
using System.Globalization;
using System.Windows.Controls;

namespace BrimeTor.Snippets.ValidationRules
{
    public class TabSizeValidationRule : ValidationRule
    {
        #region Properties

        public int MinSize { get; set; }

        #endregion

        #region ValidationRule members

        /// <summary>
        /// The value is cast to string, so the rule expects text input. MinSize itself passes: with
        /// MinSize 2, "1" fails and "2" passes. If MinSize is left unset it is 0, and only negative
        /// numbers fail the range check.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int size = 0;
            if (!int.TryParse(((string)value), out size))
                return new ValidationResult(false, "Not a number.");

            if (size < MinSize)
            {
                string errorMessage = string.Format("Tab size must be greater than {0}.", MinSize);
                return new ValidationResult(false, errorMessage);
            }

            return new ValidationResult(true, null);
        }

        #endregion
    }
}
