/*
 * Parses text to an integer, giving 0 when parsing fails.
 */
namespace BrimeTor.PackageManager.Tools
{
    public class StringTools
    {
        public static int String2Int(string text)
        {
            return int.TryParse(text, out int value) ? value : 0;
        }
    }
}
