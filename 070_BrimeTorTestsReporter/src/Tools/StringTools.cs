/*
 * Static string helpers for the parsers: trimming suffixes and prefixes from file names, exact set
 * membership, taking trailing lines, and wildcard matching through an anchored regular expression.
 */
namespace BrimeTor.TestsReporter.Tools
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    public class StringTools
    {
        public static string RemoveSuffix(string text, string suffix)
        {
            // Cuts at the last occurrence of the suffix, wherever it sits, using a case-sensitive
            // search.
            int pos = text.LastIndexOf(suffix);
            if(pos != -1)
            {
                return text.Substring(0, pos);
            }
            return text;
        }

        public static string RemovePrefix(string text, string prefix)
        {
            // Case-insensitive, so sem_ is removed just like SEM_.
            if(text.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
            {
                return text.Substring(prefix.Length);
            }
            return text;
        }

        public static bool IsStringInSet(string part, string[] set)
        {
            // Whole, case-sensitive equality with each set member.
            return Array.Exists(set, s => part == s);
        }

        public static string TakeLastLines(string text, int numberOfLines)
        {
            StringBuilder sb = new StringBuilder();

            string[] lines = text.Split('\n');
            // For "a\nb\nc" and 2, output starts at b; a count larger than the number of lines
            // starts at the first line.
            int startline = Math.Max(0, lines.Length - numberOfLines);

            for (int i = startline; i < lines.Length; i++)
            {
                sb.AppendLine(lines[i].TrimEnd('\r'));
            }
            return sb.ToString();
        }

        public static bool WildCompare(string text, string mask, bool caseInsensitive)
        {
            string regexmask = WildCardToRegex(mask);

            RegexOptions opt = caseInsensitive ? 
                RegexOptions.Singleline | RegexOptions.IgnoreCase : 
                RegexOptions.Singleline;
            // A new Regex is built on every call.
            var pattern = new Regex(regexmask, opt);

            return pattern.IsMatch(text);
        }

        static string WildCardToRegex(string pattern)
        {
            // Regex.Escape turns * and ? into \* and \?, which are then replaced by .* and .,
            // while other regex characters stay literal. The mask Foo* becomes ^Foo.*$, which
            // matches FooBar but not XFoo.
            return "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
        }
    }
}
