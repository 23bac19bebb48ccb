/*
 * A WPF binding validation rule that fails, with a message naming the path, when the bound value's
 * text is not an existing file. File.Exists also returns false for empty or malformed paths, so
 * those fail too.
 */
using System.Globalization;
using System.IO;
using System.Windows.Controls;

namespace BrimeTor.Snippets.ValidationRules
{
    public class FileExistsValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string filePath = value.ToString();
            if (!File.Exists(filePath))
            {
                string errorMessage = string.Format("File '{0}' does not exist.", filePath);
                return new ValidationResult(false, errorMessage);
            }
            return new ValidationResult(true, null);
        }
    }
}
