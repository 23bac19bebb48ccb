/*
 * Converts identifiers and type names into the IDL's language-neutral form of lowercase words
 * joined by dashes. ConvertName first maps a few special characters, then rewrites Pascal case,
 * keeping runs of capitals (abbreviations) as written. ConvertType adds fixed mappings for a few
 * built-in types and unwraps List<...> into a list type with a converted item type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BrimeTor.IdlProcessing.Preprocessing
{
    public class IdentifierConvertor : IIdentifierConvertor
    {
        private const string ListTypeStart = "List<";
        private const string ListTypeEnd = ">";
        private const char Delimiter = '-';
        private const char AbbreviationWildcard = 'Δ';

        private readonly CultureInfo _culture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Applied before case conversion: '_' becomes the word delimiter, and 'Φ' and 'Λ' become
        /// '.' and '^'.
        /// </summary>
        private readonly Dictionary<char, char> _nameConversions = new Dictionary<char, char>
        {
            {'_', '-'},
            {'Φ', '.'},
            {'Λ', '^'}
        };

        public string ConvertName(string name)
        {
            foreach (var conversion in _nameConversions)
            {
                name = name.Replace(conversion.Key, conversion.Value);
            }
            return ConvertPascalCaseToNeutral(name);
        }

        /// <summary>
        /// 'PointList' becomes 'point-list', and 'Foo_Bar' becomes 'foo-bar' because no dash is
        /// added right after an existing one. Characters inside an abbreviation bypass this loop
        /// and keep their case, so 'GetHTTPServer' becomes 'getHTTPServer'.
        /// </summary>
        private string ConvertPascalCaseToNeutral(string input)
        {
            var result = new StringBuilder();
            bool abbreviation = false;
            for (int i = 0; i < input.Length; i++)
            {
                if (HandleAbbreviations(input, i, result, ref abbreviation))
                {
                    continue;
                }

                // Add dash char if we need it:
                if (i == 0)
                {
                    result.Append(char.ToLower(input[i], _culture));
                }
                else if (char.IsUpper(input[i]) && input[i-1] != Delimiter)
                {
                    result.Append(Delimiter);
                    result.Append(char.ToLower(input[i], _culture));
                }
                else
                {
                    result.Append(char.ToLower(input[i], _culture));
                }

            }
            return result.ToString();
        }

        /// <summary>
        /// Returns true when it has consumed the character itself. Two consecutive capitals start
        /// an abbreviation, and so does the wildcard 'Δ', which is dropped. While the flag is set,
        /// every character is copied unchanged, and the first non-capital is copied and ends the
        /// abbreviation; 'ΔIdValue' gives 'Id-value'.
        /// </summary>
        private static bool HandleAbbreviations(string input, int index, StringBuilder stringBuilder, ref bool abbreviation)
        {
            bool isLastCharInString = index == input.Length - 1;

            if (input[index] == AbbreviationWildcard)
            {
                abbreviation = true;
                return true;
            }

            // The bounds check keeps input[index + 1] valid; a single capital at the end goes
            // through the normal path.
            if (!abbreviation && !isLastCharInString && char.IsUpper(input[index]) && char.IsUpper(input[index + 1]))
            {
                // We are facing abbreviation, keep current char and don't do anything:
                abbreviation = true;
                stringBuilder.Append(input[index]);
                return true;
            }

            if (abbreviation)
            {
                if (!char.IsUpper(input[index]))
                {
                    abbreviation = false;
                }

                stringBuilder.Append(input[index]);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 'int' gives int32, 'long' gives int64, 'byte[]' gives byte-array, 'List&lt;Point&gt;'
        /// gives type list with item type point, and 'Point' gives point.
        /// </summary>
        public ConvertedType ConvertType(string type)
        {
            string convertedType;
            string convertedListItemType = null;
            switch (type)
            {
                case "int":
                    convertedType = "int32";
                    break;
                case "long":
                    convertedType = "int64";
                    break;
                case "byte[]":
                    convertedType = "byte-array";
                    break;
                default:
                    // handle List type if detected, otherwise convert to neutral name:
                    if (type.StartsWith(ListTypeStart))
                    {
                        convertedType = "list";
                        // Every 'List<' and every '>' is removed, so 'List<List<int>>' yields item
                        // type int32 rather than a nested list.
                        string typeListItemType = type.Replace(ListTypeStart, string.Empty);
                        typeListItemType = typeListItemType.Replace(ListTypeEnd, string.Empty);
                        convertedListItemType = this.ConvertType(typeListItemType).Type;
                    }
                    else
                    {
                        convertedType = ConvertName(type);
                    }
                    break;
            }
            return new ConvertedType(convertedType, convertedListItemType);
        }

        /// <summary>
        /// Removes every abbreviation marker 'Δ' from input and changes nothing else.
        /// </summary>
        public string CleanAbbreviationWildcards(string input)
        {
            return input.Replace(AbbreviationWildcard.ToString(), string.Empty);
        }
    }
}
