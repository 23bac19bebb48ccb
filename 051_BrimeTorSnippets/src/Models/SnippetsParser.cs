using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BrimeTor.Snippets.Tools;

namespace BrimeTor.Snippets.Models
{
    /// <summary>
    /// Reads a snippets file into a two-level tree: a line "[Group]" starts a group, a line "&lt;Snippet&gt;" starts a
    /// snippet of the current group, and the lines after it are its code. Lines before the first snippet of a group
    /// are ignored. Tabs that indent a code line become the given tab.
    /// </summary>
    public static class SnippetsParser
    {
        public static ObservableCollection<TreeNodeViewModel> Parse(string path, string tab)
        {
            var roots = new ObservableCollection<TreeNodeViewModel>();
            TreeNodeViewModel snippet = null;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.StartsWith("[") && line.TrimEnd().EndsWith("]"))
                {
                    roots.Add(new TreeNodeViewModel(StringTools.Shorten(StringTools.Skip(line, "["), "]").Trim()));
                    snippet = null;
                }
                else if (roots.Count != 0 && line.StartsWith("<") && line.TrimEnd().EndsWith(">"))
                {
                    snippet = new TreeNodeViewModel(StringTools.Shorten(StringTools.Skip(line, "<"), ">").Trim());
                    roots.Last().Children.Add(snippet);
                }
                else if (snippet != null)
                {
                    string text = line.TrimStart('\t');
                    snippet.Code.Add(string.Concat(Enumerable.Repeat(tab, line.Length - text.Length)) + text + Environment.NewLine);
                }
            }

            return roots;
        }

        /// <summary>
        /// Replaces the leading indents of every code line, e.g. four spaces by two.
        /// </summary>
        public static void Reindent(ObservableCollection<TreeNodeViewModel> roots, string oldTab, string newTab)
        {
            foreach (TreeNodeViewModel snippet in roots.SelectMany(root => root.Children))
            {
                for (int i = 0; i < snippet.Code.Count; i++)
                {
                    string text = snippet.Code[i];
                    int indents = 0;
                    while (text.StartsWith(oldTab))
                    {
                        text = text.Substring(oldTab.Length);
                        indents++;
                    }

                    snippet.Code[i] = string.Concat(Enumerable.Repeat(newTab, indents)) + text;
                }
            }
        }

        /// <summary>
        /// Adds the snippets of the appended groups to the groups of the same name, and the other groups at the end.
        /// </summary>
        public static void Append(ObservableCollection<TreeNodeViewModel> roots, ObservableCollection<TreeNodeViewModel> appendedRoots)
        {
            foreach (TreeNodeViewModel appended in appendedRoots)
            {
                TreeNodeViewModel root = roots.FirstOrDefault(r => r.Name == appended.Name);
                if (root == null)
                    roots.Add(appended);
                else
                    foreach (TreeNodeViewModel child in appended.Children)
                        root.Children.Add(child);
            }
        }
    }
}
