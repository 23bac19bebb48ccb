/*
 * Converts a wildcard pattern, where '*' matches any run and '?' one character, into a regex
 * anchored at both ends; 'Structures.*' becomes '^Structures\..*$'.
 */
using System.Text.RegularExpressions;

namespace BrimeTor.IdlProcessing.Utilities
{
    internal class StringTools
    {
        public static string WildCardToRegex(string pattern)
        {
            return "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
        }
    }
}
