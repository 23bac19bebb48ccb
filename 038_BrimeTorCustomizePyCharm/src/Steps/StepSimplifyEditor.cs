/*
 * Applies a fixed set of IDE setting changes by merging or writing embedded XML and image
 * resources into the user's options and inspection folders. Execute fills the two path fields and
 * creates both folders, then calls the helpers in a fixed sequence. Every helper reads those
 * fields, so none can run before Execute has set them. Most helpers pass a template and a target
 * path to the shared MergeXml, some also passing the value attribute as ignored. The customization
 * file and run-configuration image are written only when absent, and the interpreter table gets
 * its own add-and-prune logic instead of a merge.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using BrimeTor.CustomizePyCharm.Properties;
using BrimeTor.CustomizePyCharm.Tools;

namespace BrimeTor.CustomizePyCharm.Steps
{
    public class StepSimplifyEditor : StepBase
    {
        /// <summary>
        /// Set by Execute to the options folder and read by every helper except CustomizeWarnings.
        /// </summary>
        private string pathConfigDirectory;
        /// <summary>
        /// Set by Execute and read only by CustomizeWarnings.
        /// </summary>
        private string pathInspectionDirectory;

        /// <summary>
        /// XPath to the interpreter-table component; the queries below address jdk entries and
        /// their name children under the same component.
        /// </summary>
        private const string BaseJdkTableXmlPath = "/application/component[@name='ProjectJdkTable']";

        /// <summary>
        /// Always returns true, so failures surface only as exceptions from the file and XML calls.
        /// The inspection folder is created here because CustomizeWarnings writes Default.xml into
        /// it.
        /// </summary>
        public override bool Execute(string pathUserConfigFolder)
        {
            Console.Write("    Simplifying editor...");

            this.pathConfigDirectory = Path.Combine(pathUserConfigFolder, "options");
            DirectoryTools.EnsureDirectoryExists(this.pathConfigDirectory);

            this.pathInspectionDirectory = Path.Combine(pathUserConfigFolder, "inspection");
            DirectoryTools.EnsureDirectoryExists(this.pathInspectionDirectory);

            this.CustomizeEditor();
            this.CustomizeCustomization();
            this.CustomizeIdeGeneral();
            this.CustomizeJdkTable();
            this.CustomizePySdk();
            this.CustomizeUiInf();
            this.CustomizeSpellingDictionary();
            this.CustomizeNewProjectWindow();
            this.CustomizeNewProjectLayout();
            this.CustomizeWarnings();
            this.DisableNewUiBanner();
            this.CustomizeDefaultLayout();
            this.DisableInlayHints();

            Console.WriteLine("Done.");
            return true;
        }

        private void CustomizeEditor()
        {
            string xmlEditor = Resources.editor;
            string pathEditorConfigFile = Path.Combine(this.pathConfigDirectory, "editor.xml");
            string[] ignoredAttributes = new[] { "value" };
            MergeXml(xmlEditor, pathEditorConfigFile, ignoredAttributes);
        }

        private void CustomizeCustomization()
        {
            string pathCustomizationConfigFile = Path.Combine(this.pathConfigDirectory, "customization.xml");
            // Written only when absent, so an existing customization.xml is kept as is rather than
            // merged.
            if (!File.Exists(pathCustomizationConfigFile))
            {
                string xmlCustomization = ProductDefaults.ReplacePlaceholders(Resources.customization);
                File.WriteAllText(pathCustomizationConfigFile, xmlCustomization);
            }

            string pathDataPyCharmDirectory = Path.Combine(ProductDefaults.DataDirectory, "PyCharm");
            DirectoryTools.EnsureDirectoryExists(pathDataPyCharmDirectory);
            // The image goes under the product data folder rather than the IDE config folder, and
            // it is likewise saved only when missing.
            string pathRunConfiguration = Path.Combine(pathDataPyCharmDirectory, "RunConfiguration.png");
            if (!File.Exists(pathRunConfiguration))
            {
                Resources.RunConfiguration.Save(pathRunConfiguration);
            }
        }

        private void CustomizeIdeGeneral()
        {
            string xmlIdeGeneral = Resources.ide_general;
            string pathIdeGeneralConfigFile = Path.Combine(this.pathConfigDirectory, "ide.general.xml");
            string[] ignoredAttributes = new[] { "value" };
            MergeXml(xmlIdeGeneral, pathIdeGeneralConfigFile, ignoredAttributes);
        }

        private void CustomizeJdkTable()
        {
            // Placeholders are replaced before the branch, so both the fresh write and the
            // interpreter copy use resolved values.
            string xmlJdkTable = ProductDefaults.ReplacePlaceholders(Resources.jdk_table);
            string pathJdkTableConfigFile = Path.Combine(this.pathConfigDirectory, "jdk.table.xml");
            if (File.Exists(pathJdkTableConfigFile))
            {
                var docJdkTable = XmlTools.LoadSafe(pathJdkTableConfigFile);
                var docBase = System.Xml.Linq.XDocument.Parse(xmlJdkTable);

                // Looks for a name element whose value equals the current interpreter name. If
                // PythonInterpreterName were X, the query would end in jdk/name[@value='X'], and a
                // non-null result means the entry already exists.
                var matchingElement = docJdkTable.XPathSelectElement(BaseJdkTableXmlPath + $"/jdk/name[@value='{ProductDefaults.PythonInterpreterName}']");
                if (matchingElement == null)
                {
                    AddNewInterpreter(docJdkTable, docBase);
                }

                // Pruning runs whether or not an interpreter was added, and the whole document is
                // then saved back.
                RemoveOldInterpreters(docJdkTable);

                SaveXml(pathJdkTableConfigFile, docJdkTable);
            }
            else
            {
                // With no existing table, the resolved template is written verbatim, without any
                // merge or pruning.
                File.WriteAllText(pathJdkTableConfigFile, xmlJdkTable);
            }
        }

        /// <summary>
        /// Copies the template's first jdk entry under the target's interpreter-table component,
        /// and does nothing if either element is missing. Because the source element already has a
        /// parent, XElement.Add attaches a copy, so docSource stays unchanged.
        /// </summary>
        private void AddNewInterpreter(System.Xml.Linq.XDocument docTarget, System.Xml.Linq.XDocument docSource)
        {
            var targetElement = docTarget.XPathSelectElement(BaseJdkTableXmlPath);
            var jdkElement = docSource.XPathSelectElement("/application/component[@name='ProjectJdkTable']/jdk");
            if ((targetElement != null) && (jdkElement != null))
            {
                targetElement.Add(jdkElement);
            }
        }

        /// <summary>
        /// Prunes the table in two passes: first by name against OldPythonInterpreterNames, then
        /// among entries named 'Python 3.6' whose homePath points at a known install directory.
        /// </summary>
        private void RemoveOldInterpreters(System.Xml.Linq.XDocument docTarget)
        {
            // Remove outdated SDKs
            foreach (string oldInterpreterName in ProductDefaults.OldPythonInterpreterNames)
            {
                // XPathSelectElement returns only the first match, so each old name drops at most
                // one jdk entry here. Removing the name's parent deletes the whole jdk element.
                var oldInterpreterElement = docTarget.XPathSelectElement("/application/component[@name='ProjectJdkTable']/jdk/name[@value='" + oldInterpreterName + "']");
                oldInterpreterElement?.Parent?.Remove();
            }

            // Remove old BrimeTor Python interpreter
            var codedInterpreterElements = docTarget.XPathSelectElements("/application/component[@name='ProjectJdkTable']/jdk/name[@value='Python 3.6']");
            foreach (var codedInterpreterElement in codedInterpreterElements)
            {
                var homePaths = ProductDefaults.OldPythonInstallDirectories.Concat(new[] { ProductDefaults.PythonInstallDirectory });
                foreach (var homePath in homePaths)
                {
                    // Matches the install directory followed by \python.exe; for a directory C:\Py
                    // the homePath value must be 'C:\Py\python.exe'. The current install directory
                    // is in the list, so a 'Python 3.6' entry pointing there is removed too.
                    var homePathElement = codedInterpreterElement.Parent.XPathSelectElement("./homePath[@value='" + homePath + "\\python.exe']");
                    if (homePathElement != null)
                    {
                        codedInterpreterElement.Parent.Remove();
                    }
                }
            }
        }

        private void CustomizePySdk()
        {
            string xmlPySdk = Resources.pySdk;
            string pathPySdkConfigFile = Path.Combine(this.pathConfigDirectory, "pySdk.xml");
            string[] ignoredAttributes = new[] { "value" };
            MergeXml(xmlPySdk, pathPySdkConfigFile, ignoredAttributes);
        }

        private void CustomizeUiInf()
        {
            string xmlUiInf = Resources.ui_lnf;
            string pathUiInfConfigFile = Path.Combine(this.pathConfigDirectory, "ui.lnf.xml");
            string[] ignoredAttributes = new[] { "value" };
            MergeXml(xmlUiInf, pathUiInfConfigFile, ignoredAttributes);
        }

        private void CustomizeSpellingDictionary()
        {
            string xmlSpellingDictionary = Resources.cachedDictionary;
            string pathSpellingDictionaryConfigFile = Path.Combine(this.pathConfigDirectory, "cachedDictionary.xml");
            MergeXml(xmlSpellingDictionary, pathSpellingDictionaryConfigFile);
        }

        private void CustomizeNewProjectWindow()
        {
            string xmlNewProjectWindow = Resources.pyWelcome;
            string pathNewProjectWindow = Path.Combine(this.pathConfigDirectory, "pyWelcome.xml");
            string[] ignoredAttributes = new[] { "value" };
            MergeXml(xmlNewProjectWindow, pathNewProjectWindow, ignoredAttributes);
        }

        private void CustomizeNewProjectLayout()
        {
            string xmlNewProjectLayout = Resources.project_default;
            string pathNewProjectLayout = Path.Combine(this.pathConfigDirectory, "project.default.xml");
            MergeXml(xmlNewProjectLayout, pathNewProjectLayout);
        }

        private void CustomizeWarnings()
        {
            string xmlWarnings = Resources.Inspection_default;
            // Unlike the other helpers, this one targets the inspection folder, writing
            // Default.xml.
            string pathWarnings = Path.Combine(this.pathInspectionDirectory, "Default.xml");
            MergeXml(xmlWarnings, pathWarnings);
        }

        private void DisableNewUiBanner()
        {
            string xmlOtherSettings = Resources.simplifyEditor;
            // other.xml is also merged by StepIntegrateDocumentation, so two steps write into the
            // same file.
            string pathOtherSettings = Path.Combine(this.pathConfigDirectory, "other.xml");
            MergeXml(xmlOtherSettings, pathOtherSettings);
        }

        private void CustomizeDefaultLayout()
        {
            string xmlDefaultLayout = Resources.window_layouts;
            string pathDefaultLayout = Path.Combine(this.pathConfigDirectory, "window.layouts.xml");
            MergeXml(xmlDefaultLayout, pathDefaultLayout);
        }

        private void DisableInlayHints()
        {
            string xmlInlayHints = Resources.parameter_hints;
            string pathInlayHints = Path.Combine(this.pathConfigDirectory, "parameter.hints.xml");
            MergeXml(xmlInlayHints, pathInlayHints);
        }
    }
}
