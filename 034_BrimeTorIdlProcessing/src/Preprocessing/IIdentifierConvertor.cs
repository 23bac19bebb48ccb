/*
 * Converts names and type strings, and strips abbreviation wildcards from input text.
 */
using System;

namespace BrimeTor.IdlProcessing.Preprocessing
{
    public interface IIdentifierConvertor
    {
        String ConvertName(String name);
        ConvertedType ConvertType(String type);
        String CleanAbbreviationWildcards(String input);
    }
}
