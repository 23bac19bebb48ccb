/*
 * Merges one XML document into another: source elements the target lacks are added, and those it
 * already has are descended into. Elements are matched by their text and attributes, optionally
 * ignoring some attribute names. A matched target element keeps its own content. A missing or
 * malformed target file is treated as absent.
 */
using System.Linq;
using System.Xml.Linq;

namespace BrimeTor.CustomizePyCharm.Tools
{
    public class XmlTools
    {
        /// <summary>
        /// Returns null for both a missing file and any load failure, so callers cannot tell the
        /// two apart.
        /// </summary>
        public static XDocument LoadSafe(string pathFile)
        {
            if (System.IO.File.Exists(pathFile))
            {
                try
                {
                    XDocument document = XDocument.Load(pathFile);
                    return document;
                }
                catch { }
            }
            return null;
        }

        public static XDocument MergeDocuments(XDocument docTarget, XDocument docSource, string[] ignoredAttributes)
        {
            // With no target, the source is returned unchanged and becomes the whole file.
            if (docTarget == null)
            {
                return docSource;
            }

            // The root elements themselves are not compared. Only their children are merged, and
            // the target root keeps its name and attributes.
            CopyElement(docTarget.Root, docSource.Root, ignoredAttributes);
            
            return docTarget;
        }
        
        /// <summary>
        /// Each source child is looked up among the direct children of the target element. A match
        /// is merged into recursively, and a child with no match is appended at the end. Since the
        /// source element already has a parent, LINQ to XML adds a copy, so the source tree being
        /// iterated stays intact.
        /// </summary>
        private static void CopyElement(XElement elementTarget, XElement elementSource, string[] ignoredAttributes)
        {
            foreach (var element in elementSource.Elements())
            {
                // Find in target document
                var elementExists = FindChild(elementTarget, element, ignoredAttributes);
                // Not found, add
                if (elementExists == null)
                {
                    elementTarget.Add(element);
                }
                else
                {
                    if (elementSource.HasElements)
                    {
                        CopyElement(elementExists, element, ignoredAttributes);
                    }
                }
            }
        }

        /// <summary>
        /// A linear scan that returns the first equal child in document order. When several
        /// children are equal, the later ones are never merged into.
        /// </summary>
        private static XElement FindChild(XElement elementParent, XElement elementLookedFor, string[] ignoredAttributes)
        {
            foreach (var childElement in elementParent.Elements())
            {
                if (ElementEqual(childElement, elementLookedFor, ignoredAttributes))
                {
                    return childElement;
                }
            }
            return null;
        }

        /// <summary>
        /// Element names play no part in this comparison. Two elements match when their text passes
        /// the check below and their attributes agree once ignored names are removed: the same
        /// names, and equal values.
        /// </summary>
        private static bool ElementEqual(XElement elementFirst, XElement elementSecond, string[] ignoredAttributes)
        {
            // Check text
            if (elementFirst.Value != elementSecond.Value)
            {
                // Exception, check if element has only the text, if not continue checking
                var textFirst =  elementFirst.Nodes()
                                        .OfType<XText>();
                var textSecond = elementSecond.Nodes()
                                        .OfType<XText>();

                // Value concatenates all descendant text, so differing child text also lands here.
                // Only the first direct text node of each element is compared, and if either has
                // none the difference is ignored. For example, <a>x<b>1</b></a> and
                // <a>x<b>2</b></a> pass this check.
                if (textFirst.Count() > 0 && textSecond.Count() > 0)
                {
                    if (textFirst.First().Value != textSecond.First().Value)
                    {
                        return false;
                    }
                }
            }

            // Check first attributes
            foreach (var attributeFirst in elementFirst.Attributes())
            {
                // skip ignored attribute
                if (ignoredAttributes != null && ignoredAttributes.Contains(attributeFirst.Name.ToString()))
                {
                    // Ignored names are checked against Name.ToString(), which gives the
                    // {namespace}local form for a namespaced attribute.
                    continue;
                }
                // No more check if attribute does not exist
                var attributeSecond = elementSecond.Attribute(attributeFirst.Name);
                // Every remaining attribute of the first element must exist on the second with the
                // same string value.
                if (attributeSecond == null || !(attributeSecond.Value == attributeFirst.Value)) {
                    return false;
                }
            }
            // Check second attributes
            foreach (var attributeSecond in elementSecond.Attributes())
            {
                // skip ignored attribute
                if (ignoredAttributes != null && ignoredAttributes.Contains(attributeSecond.Name.ToString()))
                {
                    continue;
                }
                // check if element exists
                var attributeFirst = elementFirst.Attribute(attributeSecond.Name);
                // This pass checks presence only, because values were already compared for the
                // attributes both elements share.
                if (attributeFirst == null)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
