/*
 * Finds Python scripts and zip archives in a folder and turns each one into a Script.
 * ScanDirectory lists files by extension and parses each with ParsePythonScript. It prefixes each
 * name with the folder path relative to the base, drops plain scripts that fail the filter and,
 * when asked, recurses with the same base. ParsePythonScript reads only plain scripts, stripping
 * comments and triple-quoted blocks with RemoveComments before the regex tests, and it takes
 * annotations from the header comment of the unmodified text. Zip archives are never opened, so
 * their flags stay false and they carry no annotations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrimeTor.Runner.Model;
using BrimeTor.Runner.Tools;
using BrimeTor.Common.CSharp.Utilities;

namespace BrimeTor.Runner.Parsers
{
    static class ScriptHandler
    {
        /// <summary>
        /// Markers are matched case-sensitively at the start of a trimmed header-comment line.
        /// </summary>
        private static readonly string nameAnnotationString = "Name:";
        private static readonly string descriptionAnnotationString = "Description:";
        private static readonly string imageAnnotationString = "Image:";
        
        /// <summary>
        /// Returns null when the folder does not exist, and otherwise a list that may be empty.
        /// Subfolder results are appended after the current folder's scripts, depth first.
        /// </summary>
        public static List<Script> ScanDirectory(string directoryPath, string baseDirectoryPath, bool includeSubfolders, bool filterScripts, bool showEntryPointScripts, bool showBrimeTorScripts, bool showZipArchives)
        {
            if (!Directory.Exists(directoryPath))
            {
                return null;
            }

            var foundScripts = new List<Script>();
            // .py is always searched; .pyz and .pyzw are added only when archives are shown, so
            // otherwise they are not listed at all.
            var filterExtensions = new List<string> { ".py" };

            if (showZipArchives)
            {
                filterExtensions.Add(".pyz");
                filterExtensions.Add(".pyzw");
            }

            // Search in current folder
            var foundPaths = DirectoryTools.GetFilesSafe(directoryPath, filterExtensions);
            
            foreach (var path in foundPaths)
            {
                ParsePythonScript(path, out var isAnnotated, out var isEntryPoint, out var isBrimeTor, out var isZipArchive, out var imagePath, out var name,
                    out var description, out var comment);

                var workingDirectory = Path.GetDirectoryName(path);

                var script = new Script(path, workingDirectory, isAnnotated, isEntryPoint, isBrimeTor, isZipArchive, imagePath, name, description, comment);

                // Every occurrence of the base path is removed case-sensitively, then a backslash
                // is appended and a leading one dropped. Example: base C:\s and folder C:\s\a\b
                // give \a\b\, then a\b\; the base folder itself gives \, then an empty prefix.
                var relativeFolder = directoryPath.Replace(baseDirectoryPath, "") + "\\";
                if (relativeFolder.StartsWith("\\"))
                {
                    relativeFolder = relativeFolder.Remove(0, 1);
                }
                script.AddRelativePathToName(relativeFolder);

                // Zip archives are never filtered out. A plain script is kept only when it is an
                // entry point and entry points are shown, or it is an BrimeTor script and those
                // are shown.
                if (filterScripts && !isZipArchive)
                {
                    // With both show flags false every plain script is dropped, and with
                    // filterScripts false none is.
                    if ((!showEntryPointScripts || !script.IsEntryPoint) && (!showBrimeTorScripts || !script.IsBrimeTor))
                    {
                        // If computed script should be filtered out skip to next script. 
                        continue;
                    }
                }
                foundScripts.Add(script);
            }

            // Recursion keeps the original base path so prefixes stay relative to the top folder,
            // and there is no depth limit.
            if (includeSubfolders)
            {
                // Search in subfolders
                var subDirectoryPaths = DirectoryTools.GetDirectoriesSafe(directoryPath);
                foreach (var subDirectoryPath in subDirectoryPaths)
                {
                    var scripts = ScanDirectory(subDirectoryPath, baseDirectoryPath, includeSubfolders, filterScripts, showEntryPointScripts, showBrimeTorScripts, showZipArchives);
                    foundScripts.AddRange(scripts);
                }
            }

            return foundScripts;
        }

        /// <summary>
        /// Builds a Script for one file with no relative prefix and no filtering. A missing file
        /// still yields a Script, with every flag false and no annotations.
        /// </summary>
        public static Script GetFromFile(string filePath)
        {
            ParsePythonScript(filePath, out var isAnnotated, out var isEntryPoint, out var isBrimeTor, out var isZipArchive, out var imagePath, out var name,
                out var description, out var comment);

            var workingDirectory = Path.GetDirectoryName(filePath);

            var script = new Script(filePath, workingDirectory, isAnnotated, isEntryPoint, isBrimeTor, isZipArchive, imagePath, name, description, comment);
            return script;
        }

        /// <summary>
        /// Every output is set to its default first, so the early return for a missing file leaves
        /// false flags and null strings.
        /// </summary>
        private static void ParsePythonScript(string filePath, out bool isAnnotated, out bool isEntryPoint, out bool isBrimeTor, out bool isZipArchive,
            out string imagePath, out string name, out string description, out string comment)
        {
            isAnnotated = false;
            isEntryPoint = false;
            isBrimeTor = false;
            isZipArchive = false;

            imagePath = null;
            name = null;
            description = null;
            comment = null;

            if (!File.Exists(filePath))
            {
                return;
            }

            // Archives are recognised by extension, ignoring case, and are never read.
            isZipArchive = filePath.EndsWith(".pyz", StringComparison.OrdinalIgnoreCase)
                || filePath.EndsWith(".pyzw", StringComparison.OrdinalIgnoreCase);
            if (!isZipArchive)
            {
                var text = File.ReadAllText(filePath);
                // The regex tests run on the stripped text so code inside comments or docstrings
                // does not count. The header comment is taken from the original text, because the
                // annotations are in it.
                var textWithoutComments = RemoveComments(text);

                isEntryPoint = IsEntryPoint(textWithoutComments);
                isBrimeTor = IsBrimeTorScript(textWithoutComments);

                comment = PythonHeaderCommentSeparator.GetHeaderComment(text);
                isAnnotated = IsAnnotated(comment, out name, out description, out imagePath);
            }

            // For all scripts, relative image paths are valid ( for example ZipArchive may have some images on the inside ) 
            if (!string.IsNullOrEmpty(imagePath) && !Path.IsPathRooted(imagePath))
            {
                // Image path is defined as relative path. Make it absolute. 
                imagePath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(filePath), imagePath));
            }
        }

        /// <summary>
        /// Matches if, one or more spaces, __name__, optional spaces, == and __main__ in double or
        /// single quotes, anywhere in the text. For example if __name__=='__main__' matches, while
        /// if(__name__ == "__main__") and the reversed operand order do not.
        /// </summary>
        private static bool IsEntryPoint(string text)
        {
            var pattern = "if +__name__ *== *((\"__main__\")|('__main__'))";
            var matches = Regex.Match(text, pattern);

            return matches.Success;
        }

        private static bool IsBrimeTorScript(string text)
        {
            // The script counts as an BrimeTor script when it constructs one of these client
            // classes, with optional spaces before the parenthesis.
            var pattern = "((SdbMicroscopeClient *\\()|(TemMicroscopeClient *\\())";
            // Regex.Match is unanchored, so the class name also matches at the end of a longer
            // identifier.
            var matches = Regex.Match(text, pattern);
            var readyToUse = matches.Success;

            if (!readyToUse)
            {
                // Secondary option when the first does not catch all usages. 
                pattern = "XtClient *\\(";
                matches = Regex.Match(text, pattern);
                readyToUse = matches.Success;
            }

            return readyToUse;
        }

        /// <summary>
        /// Parses the header comment line by line, with previousMode recording the last marker: 1
        /// after Name:, 2 after Description:, and 0 at the start and after Image:. Unmarked lines
        /// join the current field, so a field can span lines, and repeated markers concatenate with
        /// Environment.NewLine. Image: takes the rest of its line, and a later non-empty value
        /// replaces an earlier one. Example: "Name: Align", "  stage", "Description: Moves" gives
        /// the name Align, a newline, then stage, and the description Moves. Any field found
        /// returns true, and even a bare Name: line gives an empty, non-null name.
        /// </summary>
        private static bool IsAnnotated(string comment, out string name, out string description, out string imagePath)
        {
            name = null;
            description = null;
            imagePath = null;

            if (comment != null)
            {
                // Splitting on \n leaves \r at the end of CRLF lines, and the Trim calls remove
                // it.
                var lines = comment.Split('\n');

                int previousMode = 0;

                foreach (var line in lines)
                {
                    if (line.Trim().StartsWith(nameAnnotationString))
                    {
                        previousMode = 1;
                        // IndexOf finds the marker itself, because the trimmed line starts with it
                        // and only leading whitespace comes before it.
                        name += line.Remove(0, line.IndexOf(nameAnnotationString) + nameAnnotationString.Length).Trim() + Environment.NewLine;
                    }
                    else if (line.Trim().StartsWith(descriptionAnnotationString))
                    {
                        previousMode = 2;
                        description += line.Remove(0, line.IndexOf(descriptionAnnotationString) + descriptionAnnotationString.Length).Trim() + Environment.NewLine;
                    }
                    else if (line.Trim().StartsWith(imageAnnotationString))
                    {
                        previousMode = 0;
                        var path = line.Remove(0, line.IndexOf(imageAnnotationString) + imageAnnotationString.Length).Trim();
                        if (!string.IsNullOrEmpty(path))
                        {
                            imagePath = path;
                        }
                    }
                    else if (previousMode == 1)
                    {
                        name += line.Trim() + Environment.NewLine;
                    }
                    else if (previousMode == 2)
                    {
                        description += line.Trim() + Environment.NewLine;
                    }
                }

                // Trimming drops the newline added after the last line and any blank lines at
                // either end.
                if (name != null)
                {
                    name = name.Trim();
                }

                if (description != null)
                {
                    description = description.Trim();
                }

                if (name != null || description != null || imagePath != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This RemoveComments does not consider case, when is ''' in comments.
        /// </summary>
        private static string RemoveComments(string text)
        {
            bool noModifications1 = false;
            bool noModifications2 = false;
            bool noModifications3 = false;

            var index1 = text.IndexOf("\"\"\"");
            var index2 = text.IndexOf("\'\'\'");
            var index3 = text.IndexOf("#");

            if (index1 == -1)
            {
                noModifications1 = true;
            }

            if (index2 == -1)
            {
                noModifications2 = true;
            }

            if (index3 == -1)
            {
                noModifications3 = true;
            }

            while (!noModifications1 || !noModifications2 || !noModifications3)
            {
                // Except discards the -1 entries, so Min picks the earliest token still present. A
                // flag that is still false means its index was never -1, so the set is never empty
                // here.
                var indexToAct = (new[] { index1, index2, index3, }).Except(new[] { -1 }).Min();

                if (indexToAct == -1)
                {
                    break;
                }
                else if (indexToAct == index1)
                {
                    // The search for the closing quotes starts after the opening three, so the
                    // opener is not taken as its own closer. Example: a"""doc"""b has its opener
                    // at 1 and its closer at 7, so 7 + 3 - 1 = 9 characters are removed, leaving
                    // ab.
                    var indexNext = text.IndexOf("\"\"\"", indexToAct + "\"\"\"".Length);
                    if (indexNext == -1)
                    {
                        text = text.Remove(indexToAct);
                    }
                    else
                    {
                        text = text.Remove(indexToAct, indexNext + "\"\"\"".Length - indexToAct);
                    }
                }
                else if (indexToAct == index2)
                {
                    var indexNext = text.IndexOf("\'\'\'", indexToAct + "\'\'\'".Length);
                    if (indexNext == -1)
                    {
                        text = text.Remove(indexToAct);
                    }
                    else
                    {
                        text = text.Remove(indexToAct, indexNext + "\'\'\'".Length - indexToAct);
                    }
                }
                else if (indexToAct == index3)
                {
                    // A # comment is removed together with its newline, which joins the next line
                    // on: "x = 1 # c\ny = 2" becomes "x = 1 y = 2". The unanchored regexes still
                    // find code on the joined line.
                    var indexNext = text.IndexOf('\n', indexToAct);
                    if (indexNext == -1)
                    {
                        text = text.Remove(indexToAct);
                    }
                    else
                    {
                        text = text.Remove(indexToAct, indexNext + 1 - indexToAct);
                    }
                }

                // Indices are recomputed on the new text because each removal shifts positions; a
                // flag stays set once it is set.
                index1 = text.IndexOf("\"\"\"");
                index2 = text.IndexOf("\'\'\'");
                index3 = text.IndexOf("#");

                if (index1 == -1)
                {
                    noModifications1 = true;
                }

                if (index2 == -1)
                {
                    noModifications2 = true;
                }

                if (index3 == -1)
                {
                    noModifications3 = true;
                }
            }
            return text;
        }
    }
}
