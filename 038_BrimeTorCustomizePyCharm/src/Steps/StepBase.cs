/*
 * Base for the customization steps. Each step receives one user's JetBrains configuration folder
 * and returns false to abort the whole run. The helpers merge XML text into an existing settings
 * file and write it back in a fixed format.
 */
using System.Xml.Linq;
using System.Xml;
using BrimeTor.CustomizePyCharm.Tools;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using BrimeTor.CustomizePyCharm.Properties;

namespace BrimeTor.CustomizePyCharm.Steps
{
    public abstract class StepBase
    {
        public abstract bool Execute(string pathUserConfigFolder);

        /// <summary>
        /// Writes ASCII with no XML declaration and two-space indentation, replacing any existing
        /// file.
        /// </summary>
        protected void SaveXml(string pathFile, XDocument document)
        {
            var settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Encoding = new ASCIIEncoding();
            settings.Indent = true;
            settings.IndentChars = "  ";

            using (XmlWriter writer = XmlWriter.Create(pathFile, settings))
            {
                document.Save(writer);
            }
        }

        /// <summary>
        /// sourceFile holds XML text, not a path. When the target is missing or cannot be loaded,
        /// the source document alone replaces it.
        /// </summary>
        protected void MergeXml(string sourceFile, string pathTargetFile, string[] ignoredAttributes = null)
        {
            var docTarget = XmlTools.LoadSafe(pathTargetFile);
            var docSource = XDocument.Parse(sourceFile);

            var docMerged = XmlTools.MergeDocuments(docTarget, docSource, ignoredAttributes);

            SaveXml(pathTargetFile, docMerged);
        }
    }
}
