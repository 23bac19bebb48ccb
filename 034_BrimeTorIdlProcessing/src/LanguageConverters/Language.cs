/*
 * Names the languages the converters handle, with Unknown as the zero default.
 */
namespace BrimeTor.IdlProcessing.LanguageConverters
{
    public enum Language
    {
        Unknown,

        CSharp,
        Python,
        Cpp,
    }
}
