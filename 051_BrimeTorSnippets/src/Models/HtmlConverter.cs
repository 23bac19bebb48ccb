using System.Net;

namespace BrimeTor.Snippets.Models
{
    /// <summary>
    /// Turns snippet code into an HTML page for the preview: the code is escaped and kept as written, tabs become the
    /// given tab, and the colours follow the light or dark theme.
    /// </summary>
    public static class HtmlConverter
    {
        public static string ConvertToHtml(string code, string tab, bool darkTheme)
        {
            string colours = darkTheme ? "background-color:#1E1E1E;color:#D4D4D4" : "background-color:#FFFFFF;color:#000000";
            string text = WebUtility.HtmlEncode((code ?? string.Empty).Replace("\t", tab));
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"></head><body style=\"" + colours + "\"><pre style=\"font-family:Consolas,monospace\">" + text + "</pre></body></html>";
        }
    }
}
