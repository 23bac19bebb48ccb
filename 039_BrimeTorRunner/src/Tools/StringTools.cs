/*
 * General string helpers, including reading embedded resources and stripping the ANSI color codes
 * that wrap a console output line.
 */
using System;
using System.IO;
using System.Reflection;

namespace BrimeTor.Runner.Tools
{
    public class StringTools
    {
        /// <summary>
        /// Returns 0 for null, non-numeric or out-of-range text, so a failed parse cannot be told
        /// apart from a real "0".
        /// </summary>
        public static int String2Int(string text)
        {
            int result;

            if (int.TryParse(text, out result))
                return result;
            else
                return 0;
        }

        public static string GetResourceString(string resourceName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // resourceName must be the full manifest name; for an unknown name the stream is null
            // and the StreamReader constructor throws ArgumentNullException.
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader streamReader = new StreamReader(stream))
            {
                return streamReader.ReadToEnd();
            }
        }

        /// <summary>
        /// Cuts at the last occurrence and drops the mark, e.g. Shorten("a.b.c", ".") gives "a.b";
        /// without a match the text is returned whole.
        /// </summary>
        public static string Shorten(string text, string stopMark)
        {
            var positionOfStopMark = text.LastIndexOf(stopMark);
            return (positionOfStopMark != -1) ? text.Substring(0, positionOfStopMark) : text;
        }

        /// <summary>
        /// Keeps what follows the first character of the first match, e.g. Skip("key=value", "=")
        /// gives "value".
        /// </summary>
        public static string Skip(string text, string startMark)
        {
            var positionOfStartMark = text.IndexOf(startMark);
            return (positionOfStartMark != -1) ? text.Substring(positionOfStartMark + 1) : text;
        }

        /// <summary>
        /// String.Compare with ignoreCase compares under the current culture.
        /// </summary>
        public static bool ContainsCaseInsensitive(System.Collections.Generic.List<string> list, string text)
        {
            foreach (var item in list)
                if (String.Compare(item, text, true) == 0)
                    return true;

            return false;
        }

        public static string RemoveTextFormattingCharacters(string line)
        {
            // For example: "\u001b[31m\u001b[1m   Program EXCEPTION No: 768 Program Name: <stdin> *** Error: No module e*****\u001b[0m\u001b[39m"

            if (line.Length < 4)
                return line;

            int lineEndPos = line.Length - 1;
            int startPos = 0;
            int endPos = lineEndPos;

            // Find the "Start" part of substring.
            if (line[0] == '\u001b')
            {
                startPos += 1;
                while (startPos <= lineEndPos && (IsEscapeSequenceChar(line[startPos])))
                {
                    startPos += 1;
                }
            }

            // Find the "End" part of substring.
            if (line[endPos] == 'm')
            {
                endPos -= 1;
                while (endPos > startPos && (IsEscapeSequenceChar(line[endPos])))
                {
                    endPos -= 1;
                }

                if (line[endPos] != '\u001b')
                {
                    endPos = lineEndPos;
                }
                else
                {
                    // Steps past the ESC so the closing sequence is fully excluded.
                    endPos -= 1;
                }
            }

            // The line is correctly formatted - "Start" + "Real" + "End".
            if (startPos > 0 || endPos < lineEndPos)
            {
                line = line.Substring(startPos, endPos - startPos + 1);
            }

            return line;
        }

        private static bool IsEscapeSequenceChar(char ch)
        {
            return ch == '[' || Char.IsDigit(ch) || ch == ';' || ch == 'm';
        }
    }
}
