/*
 * Finds the node referred to by the first '@' link in a text, using the same link syntax and path
 * resolution as the link replacer; any later links are ignored.
 */
using System.Linq;
using System.Text.RegularExpressions;
using BrimeTor.IdlProcessing.Nodes;

namespace BrimeTor.IdlProcessing.Utilities
{
    public class LinkedNodeFinder
    {
        private readonly ApplicationNodeBrowser browser;

        public LinkedNodeFinder(ApplicationNode applicationNode)
        {
            this.browser = new ApplicationNodeBrowser(applicationNode);
        }

        public NodeBase GetLinkedNode(string input)
        {
            Regex regex = new Regex(@"@(?!\.)([a-z]|[A-Z]|[0-9]|\.|_|Φ|Λ)*([a-z]|[A-Z]|[0-9])");
            Match match = regex.Match(input);

            // A text with no link gives null, and a link whose path does not resolve also gives
            // null from the browser.
            if (match.Length == 0)
            {
                return null;
            }

            var linkPath = match.Value.Substring(1).Split('.').ToList();
            NodeBase linkStartNode = this.browser.GetLinkStartNode(linkPath.First(), linkPath);
            NodeBase linkedNode = this.browser.FindLinkedNode(linkStartNode, linkPath);

            return linkedNode;
        }
    }
}
