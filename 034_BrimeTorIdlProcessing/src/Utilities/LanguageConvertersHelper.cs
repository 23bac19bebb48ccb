/*
 * String helpers that turn dash- or caret-separated neutral names into target-language casing.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace BrimeTor.IdlProcessing.Utilities
{
	internal static class LanguageConvertersHelper
	{
		/// <summary>
		/// Splits on '-' or '^', capitalises every segment and joins them, so 'point-list' gives
		/// 'PointList'. Every segment must be non-empty, since UpperCaseFirstLetter takes its first
		/// character.
		/// </summary>
		public static string GetCapitalizedWords(string input)
		{
			var words = new List<char> { '-', '^' };

			string[] split = input.Split(words.ToArray());
			if (split.Length == 0)
			{
				return "";
			}

			StringBuilder capitalizedWords = new StringBuilder();

			for(int i = 0; i < split.Length; ++i)
			{
				capitalizedWords.Append(UpperCaseFirstLetter(split[i]));
			}

			return capitalizedWords.ToString();
		}

		/// <summary>
		/// Works like GetCapitalizedWords but leaves the first segment as it is, so 'point-list'
		/// gives 'pointList'.
		/// </summary>
		public static string GetMixedCase(string input)
		{
			var words = new List<char> { '-', '^' };

			string[] split = input.Split(words.ToArray());
			if (split.Length == 0)
			{
				return "";
			}

			StringBuilder mixedCaseString = new StringBuilder();
			mixedCaseString.Append(split[0]);

			for (int i = 1; i < split.Length; ++i)
			{
				mixedCaseString.Append(UpperCaseFirstLetter(split[i]));
			}

			return mixedCaseString.ToString();
		}

        /// <summary>
        /// Removes each underscore and uppercases the word character after it, then uppercases the
        /// first character, so 'my_value' gives 'MyValue'. The input must be non-empty.
        /// </summary>
        public static string ConvertToPascalCase(string input)
        {
            var result = Regex.Replace(input, "_(\\w)", (match) =>
                                          {
                                              return match.Groups[1].Value.ToUpper();
                                          }
                                      );
            result = char.ToUpper(result[0]) + result.Substring(1);
            return result;
        }

        private static string UpperCaseFirstLetter(string input)
		{
			return input.Substring(0, 1).ToUpper() + input.Substring(1);
		}
	}

}
