namespace BrimeTor.IntegrationTests.Base.Tools
{
    public static class StringTools
    {
        /// <summary>
        /// Wraps the text in double quotes, e.g. for a command-line argument with spaces.
        /// </summary>
        public static string Enquote(string text)
        {
            return "\"" + text + "\"";
        }
    }
}
