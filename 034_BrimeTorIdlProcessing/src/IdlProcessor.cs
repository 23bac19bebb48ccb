/*
 * Loads IDL XML files into ApplicationNode trees and builds expanded copies of them. Parse reads
 * each file, optionally validating it against its schema, and requires a single api element whose
 * children are all application elements. Applications with the same name across files are merged
 * into one node by parsing each occurrence into it. Expand is a separate later step that returns a
 * new node rather than changing the one it is given.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using BrimeTor.IdlProcessing.Nodes;

namespace BrimeTor.IdlProcessing
{
	public class IdlProcessor
	{
		public List<ApplicationNode> Parse(string[] paths, bool skipValidation = false)
		{
            List<ApplicationNode> applications = new List<ApplicationNode>();

			foreach(string path in paths)
			{				
				XmlDocument doc = new XmlDocument();
				try
				{
                    XmlReader reader = this.CreateXmlReader(path, skipValidation);
                    doc.Load(reader);
                    reader.Close();
				}
				catch(Exception e)
				{					
					// Any load or validation failure, schema warnings included, is rethrown with
					// the file path prepended and the original exception kept as inner exception.
					throw new Exception(String.Format("There was a problem loading file '{0}'.\r\n{1}.", path, e.Message), e);
				}
				
				XmlNodeList apiNodes = doc.GetElementsByTagName("api");
				// More than one api element is rejected; the first one found is the one processed.
				if(apiNodes.Count > 1)
				{
					throw new XmlException(String.Format("The file '{0}' contains too many API nodes.", path));
				}

				XmlNode apiNode = apiNodes[0];
                foreach (XmlNode applicationNode in apiNode.ChildNodes)
                {
                    if (applicationNode.Name != "application")
					{
                        throw new XmlException(String.Format("Api node can contain only application subnodes. Error in file : '{0}'", path));
					}

                    string applicationName = Tools.GetNodeAttribute(applicationNode, "name", "");
					if (applicationName == "")
					{
                        throw new XmlException(String.Format("There is no parameter 'name' for application node in file : '{0}'", path));	
					}

                    // Linear search by name, so the result list keeps the order in which each name
                    // first appears across the files.
                    ApplicationNode existingApplication = applications.Find(item => item.Name == applicationName);
                    if (existingApplication == null)
					{
						existingApplication = new ApplicationNode();
                        applications.Add(existingApplication);
					}

					existingApplication.Parse(applicationNode);
				}

			}

            return applications;
		}

        private XmlReader CreateXmlReader(string path, bool skipValidation)
        {
            XmlReaderSettings readerSettings = null;

            // With validation on, schemas come from inline declarations or schemaLocation hints.
            // The handler throws on every event, so warnings fail the load just like errors.
            if (!skipValidation)
            {
                readerSettings = new XmlReaderSettings();
                readerSettings.ValidationType = ValidationType.Schema;
                readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
                readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation;
                readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                readerSettings.ValidationEventHandler += (s, a) => { throw new XmlSchemaValidationException("Xml schema validation error: " + a.Message); };
            }

            // A null settings object makes XmlReader.Create use its default, non-validating
            // settings.
            XmlReader reader = XmlReader.Create(path, readerSettings);

            return reader;
        }

        /// <summary>
        /// Builds a fresh ApplicationNode: the two flags are copied directly, and everything else
        /// is filled in by ExpandTree from inputNode.
        /// </summary>
        public ApplicationNode Expand(ApplicationNode inputNode)
        {
            ApplicationNode outputNode = new ApplicationNode();
            outputNode.WarningSuppressed = inputNode.WarningSuppressed;
            outputNode.MultipleSessionsSupported = inputNode.MultipleSessionsSupported;
            outputNode.ExpandTree(inputNode);
            return outputNode;
        }

    }
}
