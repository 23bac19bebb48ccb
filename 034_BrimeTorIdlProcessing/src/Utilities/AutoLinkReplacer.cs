/*
 * Rewrites each '@' link in a text by passing the node it resolves to through a caller-supplied
 * function; links that do not resolve are left untouched.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using BrimeTor.IdlProcessing.Nodes;

namespace BrimeTor.IdlProcessing.Utilities
{
    public class AutoLinkReplacer
    {
        private readonly ApplicationNodeBrowser browser;

        public AutoLinkReplacer(ApplicationNode applicationNode)
        {
            browser = new ApplicationNodeBrowser(applicationNode);
        }

        public string ReplaceLinks(string input, Func<NodeBase, string> replaceFunction)
        {
            // A link is '@' not followed by '.', then letters, digits, '.', '_', 'Φ' or 'Λ', and
            // it must end on a letter or digit, so the period in '@Point.' ending a sentence is
            // not part of the link.
            Regex regex = new Regex(@"@(?!\.)([a-z]|[A-Z]|[0-9]|\.|_|Φ|Λ)*([a-z]|[A-Z]|[0-9])");

            return regex.Replace(input, match =>
            {
                var linkPath = match.Value.Substring(1).Split('.').ToList();
                NodeBase linkStartNode = this.browser.GetLinkStartNode(linkPath.First(), linkPath);
                NodeBase linkedNode = this.browser.FindLinkedNode(linkStartNode, linkPath);

                if (linkedNode == null)
                {
                    return match.Value;
                }

                return replaceFunction?.Invoke(linkedNode);
            });
        }
    }
}
