using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Rendario.DataServices.Types
{

  /// <summary>
  /// WorkflowCustomSection is the Base type for all CustomSections with the ScopeName of
  /// 'RendarioWaferLamellaWorkflow' or any other scope started with "RendarioWorkflow."
  /// 
  /// Example: '<?xml version="1.0" encoding="utf-16"?>
  /// <CustomSection scope="RendarioWaferLamellaWorkflow">
  ///   <RendarioWorkflow Type="Rendario.Workflows.WaferLamellaWorkflow" version="1.0.0">
  ///     <StructureType>STI</StructureType>
  ///     <MetrologyType>STI</MetrologyType>
  ///     <ProcessSiteList>9,0,0,0</ProcessSiteList>
  ///     <Labels>
  ///       <Label Type="WaferID" Value="002658" />
  ///       <Label Type="LotID" Value="FAA1HH" />
  ///     </Labels>
  ///     <GridLocation>
  ///       <GridID>1A1</GridID>
  ///       <GridLocation>1</GridLocation>
  ///       <Row>0</Row>
  ///       <Col>0</Col>
  ///     </GridLocation>
  ///     <WaferLocation>
  ///       <Name>Initial_Lithography</Name>
  ///       <OffsetX>0</OffsetX>
  ///       <OffsetY>0</OffsetY>
  ///       <X>160.0418484931301</X>
  ///       <Y>108.95997410454287</Y>
  ///       <Rotation>0</Rotation>
  ///     </WaferLocation>
  ///     <File Type="feifib" Reference="BestFocus.0.0.0.feifib" SavedToReference="False" PurgeOnSave="False">
  ///       <Name>FIB_LAMELLA</Name>
  ///     </File>
  ///     <File Type="feitemimpr" Reference="STI_Core-03166-01-WF1-0000001.feitemimg" SavedToReference="False" PurgeOnSave="False">
  ///       <Name>TEM_LAMELLA_WF</Name>
  ///     </File>
  ///   </RendarioWorkflow>
  /// </CustomSection>'
  /// </summary>
  /// 
  [KnownType(typeof(WaferLamellaWorkflowCustomSection))]
  [DataContract]
  public abstract class WorkflowCustomSection : IElementCustomSection
  {
    /// <summary>
    /// Internal so subtypes can look up the same workflow root, for example the WaferLocationName
    /// setter.
    /// </summary>
    internal const string RendarioWorkflowNode = "RendarioWorkflow";
    private const string WorkflowActivitiesNode = "WorkflowActivities";
    private const string RelatedFilesNode = "RelatedFiles";
    private const string ActivityNode = "Activity";
    private const string LabelsNode = "Labels";
    private const string LabelNode = "Label";
    private const string TypeAttributeName = "Type";
    private const string ValueAttributeName = "Value";
    private const string RelatedFilesPath = "//RelatedFiles/File";
    /// <summary>
    /// Version.TryParse on "1.0.0" gives revision -1, while this constant has revision 0, so the
    /// two are not equal. Comparisons against these use exact Version equality.
    /// </summary>
    internal static Version xmlVersionV100 = new Version(1, 0, 0, 0);
    internal static Version xmlLatestVersion = new Version(1,0,1,0);

    /// <summary>
    /// The name of the primary data scope supported by this CustomSection
    /// </summary>
    [DataMember]
    public abstract string ScopeName { get; set; }

    /// <summary>
    /// Handled internally within the system, undesirable when client defining new schema
    /// </summary>
    [Browsable(false)]
    [DataMember]
    public DSID ElementID { get; set; }

    private XElement _xml;
    /// <summary>
    /// The CustomSection Xml data
    /// </summary>
    [DataMember]
    public XElement Xml
    {
      get { return _xml; }
      set
      {
        // The cached version is reset so it is re-read from the new XML. The activity and
        // related-file caches are reset as well.
        _xml = value;
        _xmlVersion = null;
        _workflowActivities = null;
        _relatedFiles = null;
      }
    }

    /// <summary>
    /// Returns the child nodes of the internal XML concatenated as a single string.
    /// </summary>
    /// <returns></returns>
    public string GetInnerXmlAsString()
    {
      // Throws NullReferenceException when Xml is null.
      return string.Concat(Xml.Nodes());
    }

    private const string WorkflowNodePath = "//RendarioWorkflow";
    private const string VersionAttributeName = "Version";
    private const string VersionAttributeNameV100 = "version"; // Older, v1.0.0 had lower case 'version'
    private Version _xmlVersion;
    /// <summary>
    /// Returns the version of the Workflow XML Schema the instance of this type can read.
    /// </summary>
    public Version XmlVersion
    {
      get
      {
        // A null result is not cached, so a document without a version attribute is searched again
        // on every call.
        if (null != _xmlVersion) { return _xmlVersion; }
        
        var element = Xml.XPathSelectElement(WorkflowNodePath);
        if (element == null ) {return null;}

        // Need to handle either 'Version' or 'version' attribute name
        var attr = element.Attribute(VersionAttributeName) ?? element.Attribute(VersionAttributeNameV100);
        if (attr == null) { return null; }
        
        Version val;
        // An unparseable value leaves val null, so callers see a null XmlVersion rather than an
        // exception.
        Version.TryParse(attr.Value, out val);
        _xmlVersion = val;
        return val;
      }
    }
    #region WorkflowActivities

    /// <summary>
    /// Appends a CustomSectionWorkflowActivity as an additional child element to the WorkflowActivities.
    /// </summary>
    /// <param name="activity"></param>
    public void AppendWorkflowActivity(CustomSectionWorkflowActivity activity)
    {
      var workFlowActivitiesElement = getOrCreateWorkflowChildElement(WorkflowActivitiesNode);
      // The activity is serialized to a string and parsed back, so it must produce a single
      // well-formed root element or XElement.Parse throws.
      workFlowActivitiesElement.Add(XElement.Parse(CustomSectionXmlHelper.ToWorkflowXml(activity)));
      // This drops the cached list so the next read includes the new element. Edits made directly
      // to Xml are not seen until the cache is cleared.
      _workflowActivities = null;
    }

    /// <summary>
    /// Gets the first descendant element with the given name.  If no such element exists 
    /// it will be created as a child of the RendarioWorkflow node.
    /// </summary>
    /// <param name="nodeName"></param>
    /// <returns></returns>
    private XElement getOrCreateWorkflowChildElement(string nodeName)
    {
      // Searches the whole document, not just RendarioWorkflow, so an existing node anywhere is
      // reused before one is created under the root.
      var element = Xml.Descendants(nodeName).FirstOrDefault() ?? CreateWorkflowChildElement(nodeName);
      if (element == null)
      {
        throw new Exception(string.Format("Unable to add {0} node as expected", nodeName));
      }
      return element;
    }

    private List<CustomSectionWorkflowActivity> _workflowActivities;
    /// <summary>
    /// Returns the list of CustomSectionWorkflowActivities recorded as child elements of the 
    /// 'WorkflowActivities' node.  If the 'WorkflowActivities' node does not exists then
    /// this returns an empty list.
    /// </summary>
    public List<CustomSectionWorkflowActivity> WorkflowActivities
    {
      get
      {
        if (_workflowActivities != null) { return _workflowActivities; }

        _workflowActivities = new List<CustomSectionWorkflowActivity>();
        // "//Activity" matches Activity elements anywhere, not only under WorkflowActivities. An
        // empty list is returned when none exist.
        var nodes = Xml.XPathSelectElements(string.Format(@"//{0}", ActivityNode));
        // Each node is deserialized by its own reader, so a node that does not match the
        // CustomSectionWorkflowActivity contract throws from this getter.
        var serializer = new XmlSerializer(typeof(CustomSectionWorkflowActivity));

        foreach (var node in nodes)
        {
          using (var xmlReader = node.CreateReader())
          {
            _workflowActivities.Add((CustomSectionWorkflowActivity)serializer.Deserialize(xmlReader));
          }
        }
        return _workflowActivities;
      }
    }
    #endregion

    #region RelatedFiles

    /// <summary>
    /// Appends a CustomSectionRelatedFile as an additional child element to the RelatedFiles.
    /// </summary>
    /// <param name="file"></param>
    public void AppendRelatedFile(CustomSectionRelatedFile file)
    {
      var child = getOrCreateWorkflowChildElement(RelatedFilesNode);
      child.Add(XElement.Parse(CustomSectionXmlHelper.ToWorkflowXml(file)));
      // Same cache invalidation as AppendWorkflowActivity.
      _relatedFiles = null;
    }

    private List<CustomSectionRelatedFile> _relatedFiles;
    /// <summary>
    /// Returns the list of CustomSectionRelatedFiles recorded as child elements of the 
    /// 'RelatedFiles' node.  If the 'RelatedFiles' node does not exists then
    /// this returns an empty list.
    /// </summary>
    public List<CustomSectionRelatedFile> RelatedFiles
    {
      get
      {
        if (_relatedFiles != null) { return _relatedFiles; }

        _relatedFiles = new List<CustomSectionRelatedFile>();
        // Only File elements directly under a RelatedFiles node are read. File elements placed
        // straight under RendarioWorkflow, as in the class example, are not returned.
        var nodes = Xml.XPathSelectElements(RelatedFilesPath);
        var serializer = new XmlSerializer(typeof(CustomSectionRelatedFile));

        foreach (var node in nodes)
        {
          using (var xmlReader = node.CreateReader())
          {
            _relatedFiles.Add((CustomSectionRelatedFile)serializer.Deserialize(xmlReader));
          }
        }
        return _relatedFiles;
      }
    }
    #endregion

    /// <summary>
    /// Returns the child element of the "RendarioWorkflow" element.  If the child element 
    /// doesn't exist it will be created.
    /// </summary>
    /// <param name="elementName">The name of the child element to create as a child of the 'RendarioWorkflow' node.</param>
    /// <param name="elementContentString">[optional] contents of the child as a raw xml string.</param>
    /// <returns></returns>
    public XElement CreateWorkflowChildElement(string elementName, string elementContentString = null)
    {
      var workflowNode = Xml.Descendants(RendarioWorkflowNode).FirstOrDefault();
      if (workflowNode == null)
      {
        throw new Exception("Missing expected XML node 'RendarioWorkflow'");
      }

      // Content is passed only when it is non-empty. Null or "" leaves an existing child
      // unchanged, or creates an empty one.
      if (!string.IsNullOrEmpty(elementContentString))
      {
        return CustomSectionXmlHelper.UpdateOrCreateChildElement(workflowNode, elementName, elementContentString);
      }
      
      return CustomSectionXmlHelper.GetOrCreateChildElement(workflowNode, elementName);
    }

    /// <summary>
    /// Returns the value of the first descendant of the 'RendarioWorkflow' node with the given name, or null if not found.
    /// </summary>
    /// <param name="nodeName"></param>
    /// <returns></returns>
    public string GetWorkflowChildNodeValue(string nodeName)
    {
      var childNode = getWorkflowChildNode(nodeName);
      // Value concatenates all descendant text, so an element with child elements returns their
      // joined text.
      return childNode == null ? null : childNode.Value;
    }

    /// <summary>
    /// Sets the value of the first descendant of the 'RendarioWorkflow' node with the given name,
    /// creating it as a child of the 'RendarioWorkflow' node if it doesn't exist.
    /// </summary>
    /// <param name="nodeName"></param>
    /// <param name="value"></param>
    public void SetWorkflowChildNodeValue(string nodeName, string value)
    {
      var childNode = getWorkflowChildNode(nodeName);
      // This updates the first matching descendant at any depth, which may not be a direct child
      // of RendarioWorkflow.
      if (childNode != null) { childNode.Value = value; return;}
      
      CreateWorkflowChildElement(nodeName, value);
    }

    private XElement getWorkflowChildNode(string nodeName)
    {
      var workflowNode = Xml.Descendants(RendarioWorkflowNode).FirstOrDefault();
      if (workflowNode == null) {return null; }
      // Unlike getWorkflowChildNode, the label helpers below search all of Xml, not just under
      // RendarioWorkflow.
      return workflowNode.Descendants(nodeName).FirstOrDefault();
    }

    /// <summary>
    /// Returns a Label Value based on the type of the Label (WorkflowLabel).
    /// </summary>
    /// <param name="labelType">type of label to look for (WorkflowLabelType)</param>
    /// <returns>if found, the associated Label value, otherwise null</returns>
    public string GetWorkflowLabelValue(IdentifierType labelType)
    {
      var element = getLabelElementFromType(labelType);
      // A Label that lacks a Value attribute counts as absent here.
      if (element != null && element.Attributes(ValueAttributeName).Any())
      {
        return element.Attributes(ValueAttributeName).First().Value;
      }
      return null;
    }

    /// <summary>
    /// Sets the Value associated with the Label (WorkflowLabel) of the param Type
    /// </summary>
    /// <param name="labelType">type of element to search for when setting the value attribute</param>
    /// <param name="labelValue">the new value of the element's value attribute to set</param>
    public void SetWorkflowLabelValue(IdentifierType labelType, string labelValue)
    {
      var element = getLabelElementFromType(labelType);
      // A Label that matches the type but has no Value attribute is not updated. A second Label is
      // appended instead, and later reads still find the first one and return null.
      if (element != null && element.Attributes(ValueAttributeName).Any())
      {
        element.Attributes(ValueAttributeName).First().Value = labelValue;
      }
      else // Create the 'Labels' parent element if it doesn't already exist
      {
        var parentElement = getLabelsElement() ?? CreateWorkflowChildElement(LabelsNode);
        // The label's Type text comes from the enum name, so renaming an IdentifierType member
        // orphans existing labels of that type.
        parentElement.Add(new XElement(LabelNode, new XAttribute(TypeAttributeName, labelType.ToString()),
                                       new XAttribute(ValueAttributeName, labelValue)));
      }
    }

    /// <summary>
    /// Returns the XElement named by LabelNode whose 'Type' attribute matches
    /// the String representation of the IdentifierType.  Null if it's not
    /// found.
    /// </summary>
    /// <param name="labelType"></param>
    /// <returns></returns>
    private XElement getLabelElementFromType(IdentifierType labelType)
    {
      // This compares the enum name with ordinal, case-sensitive equality and takes the first
      // match in document order.
      return Xml.Descendants(LabelNode)
                                    .FirstOrDefault(e => e.Attributes(TypeAttributeName).Any()
                                                         && e.Attributes(TypeAttributeName).First().Value == labelType.ToString());
    }

    /// <summary>
    /// Returns the first descendent element with the name 'Labels'.  Null if not found.
    /// </summary>
    /// <returns></returns>
    private XElement getLabelsElement()
    {
      return Xml.Descendants(LabelsNode).FirstOrDefault();
    }

    internal string GetWorkflowSubPathNodeValue(string xpathExpression)
    {
      var workflowNode = Xml.Descendants(RendarioWorkflowNode).FirstOrDefault();
      // A missing workflow node and a missing target both yield null.
      var gridIdElement = workflowNode == null ? null : workflowNode.XPathSelectElement(xpathExpression);
      if (gridIdElement == null ) {return null;}
      return gridIdElement.Value;
    }
    
    internal T GetWorkflowSubPathNodeValue<T>(string xpathExpression)
    {
      try {
        // Any conversion failure, including a null or empty source string, is swallowed and gives
        // default(T), which is null for nullable T.
        return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(GetWorkflowSubPathNodeValue(xpathExpression));
      } catch { return default(T); }
    }
    
  }
}
