/*
 * Small string helpers: lenient integer parsing, reading an embedded resource as text, cutting
 * text at a marker, and a case-insensitive list lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace BrimeTor.Snippets.Tools
{
    public class StringTools
    {
        /// <summary>
        /// Returns 0 for null or non-numeric text, so a failed parse can't be told apart from a
        /// real 0.
        /// </summary>
        public static int String2Int(string text)
        {
            int result;
            if (Int32.TryParse(text, out result))
                return result;
            return 0;
        }

        /// <summary>
        /// The name must be the full manifest resource name. When no resource matches, the null
        /// stream is rejected by the StreamReader constructor with an exception.
        /// </summary>
        public static string GetResourceString(string resourceName)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                using (StreamReader reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Cuts at the last occurrence of stopMark; for example, "a.b.c" with "." gives "a.b". Text
        /// without the mark comes back unchanged.
        /// </summary>
        public static string Shorten(string text, string stopMark)
        {
            int stopMarkIndex = text.LastIndexOf(stopMark);
            if (stopMarkIndex != -1)
                return text.Substring(0, stopMarkIndex);
            return text;
        }

        /// <summary>
        /// With a one-character mark, returns what follows its first occurrence; for example,
        /// "key=value" with "=" gives "value". Text without the mark comes back unchanged.
        /// </summary>
        public static string Skip(string text, string startMark)
        {
            int startMarkIndex = text.IndexOf(startMark);
            if (startMarkIndex != -1)
                return text.Substring(startMarkIndex + 1);
            return text;
        }

        /// <summary>
        /// Does a linear scan with a case-ignoring compare. Options.SetOpenedSnippets uses it to
        /// keep recent paths unique regardless of letter case.
        /// </summary>
        public static bool ContainsCaseInsensitive(List<string> list, string text)
        {
            foreach (string s in list)
            {
                if (String.Compare(s, text, true) == 0)
                    return true;
            }
            return false;
        }
    }
}
