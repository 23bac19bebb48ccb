/*
 * Holds one report cell: its text, CSS class, tooltip and a failure flag.
 */
namespace BrimeTor.TestsReporter.Model
{
    public class Cell
    {
        public bool HasFailed;
        public string Text = "";
        public string CssClass = "";
        public string Tooltip = "";
    }
}
