using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrimeTor.IntegrationTests.Base.Model;

namespace BrimeTor.IntegrationTests.Base.Tools
{
    /// <summary>
    /// Finds the Python tests of one folder: the "test*" methods of the top-level classes in its
    /// modules (all *.py but __init__.py and is_eligible.py), in file and source order. A
    /// "@traits("a", "b")" decorator line above a method gives its traits. Subfolders with Python
    /// files are test groups. RunOptions.RandomizeTestOrder shuffles both lists.
    /// </summary>
    public class FolderSurveyer
    {
        private static readonly Regex classRegex = new Regex(@"^class\s+(\w+)");
        private static readonly Regex methodRegex = new Regex(@"^\s+def\s+(test\w*)\s*\(");
        private static readonly Regex traitsRegex = new Regex(@"^\s+@traits\((.*)\)");
        private static readonly Random random = new Random();

        private readonly DirectoryInfo directory;

        public FolderSurveyer(DirectoryInfo directory)
        {
            this.directory = directory;
        }

        public IEnumerable<PythonTestInfo> GetPythonTestsFromFolder(RunOptions options)
        {
            var tests = new List<PythonTestInfo>();
            var modules = directory.GetFiles("*.py")
                .Where(file => file.Name != "__init__.py" && file.Name != "is_eligible.py")
                .OrderBy(file => file.Name, StringComparer.Ordinal);

            foreach (var module in modules)
            {
                string className = null;
                IList<string> traits = null;
                foreach (var line in File.ReadLines(module.FullName))
                {
                    var classMatch = classRegex.Match(line);
                    var methodMatch = methodRegex.Match(line);
                    var traitsMatch = traitsRegex.Match(line);
                    if (classMatch.Success || (line.Length > 0 && !char.IsWhiteSpace(line[0]) && line[0] != '#' && line[0] != '@'))
                    {
                        // Any other top-level statement ends the class.
                        className = classMatch.Success ? classMatch.Groups[1].Value : null;
                    }
                    else if (traitsMatch.Success)
                    {
                        traits = Regex.Matches(traitsMatch.Groups[1].Value, "[\"']([^\"']*)[\"']").Cast<Match>().Select(match => match.Groups[1].Value).ToList();
                    }
                    else if (methodMatch.Success && className != null)
                    {
                        tests.Add(new PythonTestInfo
                        {
                            PackageName = directory.Name,
                            ModuleName = Path.GetFileNameWithoutExtension(module.Name),
                            ClassName = className,
                            MethodName = methodMatch.Groups[1].Value,
                            Traits = traits
                        });
                        traits = null;
                    }
                }
            }

            return Order(tests, options);
        }

        public List<DirectoryInfo> GetSubfolders(RunOptions options)
        {
            var subfolders = directory.GetDirectories()
                .Where(subfolder => !subfolder.Name.StartsWith("__") && subfolder.GetFiles("*.py", SearchOption.AllDirectories).Any())
                .OrderBy(subfolder => subfolder.Name, StringComparer.Ordinal);

            return Order(subfolders, options);
        }

        private static List<T> Order<T>(IEnumerable<T> items, RunOptions options)
        {
            return options.RandomizeTestOrder ? items.OrderBy(item => random.Next()).ToList() : items.ToList();
        }
    }
}
