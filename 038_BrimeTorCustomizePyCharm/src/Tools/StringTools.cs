/*
 * Merges two newline-separated lists of lines.
 */
using System.Linq;
using System.Text;

namespace BrimeTor.CustomizePyCharm.Tools
{
    public static class StringTools
    {
        /// <summary>
        /// Splits both texts on CRLF or LF and drops empty lines. It then appends each text2 line
        /// not found exactly in text1, matched case- and whitespace-sensitively. For example,
        /// "a\nb" and "b\nc" give a, b, c, each ended by Environment.NewLine.
        /// </summary>
        public static string MegeLines(string text1, string text2)
        {
            var lines1 = text1.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
            var lines2 = text2.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

            StringBuilder sb = new StringBuilder(text1.Length + text2.Length);

            // copy first lines
            foreach (var line in lines1)
            {
                sb.AppendLine(line);
            }
            // copy not existing others
            foreach (var line in lines2)
            {
                if (!lines1.Contains(line)) { sb.AppendLine(line); }
            }
            return sb.ToString();
        }
    }
}
