using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Rendario.DataServices.Types
{
  /// <summary>
  /// Represents the contents of a 'RendarioWorkflow' Custom Section for the RendarioWaferLamellaWorkflow scope
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class WaferLamellaWorkflowCustomSection : WorkflowCustomSection
  {
    /// <summary>
    /// Each name here is looked up as the first descendant with that name under the RendarioWorkflow
    /// node, so a same-named element deeper in the tree is found first if it comes earlier in
    /// document order.
    /// </summary>
    private const string StructureTypeElementName = "StructureType";
    private const string MetrologyTypeElementName = "MetrologyType";
    private const string ProcessSiteListElementName = "ProcessSiteList";
    private const string TagListElementName = "TagList";
    private const string TemGridIsFlippedElementName = "TemGridIsFlipped";

    /// <summary>
    /// The "//" paths are XPath run from the RendarioWorkflow element, so they match at any depth
    /// below it, and only the first match is read.
    /// </summary>
    private const string TemGridIsFlippedPath = "//TemGridIsFlipped";
    private const string GridIDPath = "//GridLocation/GridID";
    private const string GridRowPath = "//GridLocation/Row";
    private const string GridColPath = "//GridLocation/Col";
    private const string WaferLocationElementName = "WaferLocation";
    /// <summary>
    /// Schema 1.0.1 stores the location name as WaferLocation/Name. The V100 constants below hold
    /// the 1.0.0 name, and WaferLocationName switches between them by XmlVersion.
    /// </summary>
    private const string WaferLocationNamePath = "//WaferLocation/Name"; // Change for V1.0.1
    private const string WaferLocationNamePathV100 = "//WaferLocation/LocationName"; 
    private const string WaferLocationNameElementName = "Name"; // Change for V1.0.1
    private const string WaferLocationNameElementNameV100 = "LocationName"; 
    private const string WaferLocationOffsetXPath = "//WaferLocation/OffsetX";
    private const string WaferLocationOffsetYPath = "//WaferLocation/OffsetY";
    private const string WaferLocationXPath = "//WaferLocation/X";
    private const string WaferLocationYPath = "//WaferLocation/Y";
    private const string WaferLocationRotationPath = "//WaferLocation/Rotation";
    /// <summary>
    /// These two are plain element names, not XPath, but they are passed to the XPath lookup, where
    /// a bare name selects only a direct child of RendarioWorkflow.
    /// </summary>
    private const string LamellaDsidElementName = "LamellaDSID";
    private const string ImageDsidElementName = "ImageDSID";

    /// <summary>
    /// The name of the primary data scope supported by this CustomSection
    /// </summary>
    public override string ScopeName
    {
      // The scope is fixed per subtype, so the setter always throws. Code that sets ScopeName,
      // such as data contract deserialization, fails for this type.
      get { return ElementCustomSectionScopes.RendarioWaferLamellaWorkflow; }

      // ReSharper disable ValueParameterNotUsed
      /// <exception cref="Exception">Cannot override ScopeName for this type.</exception>
      set { throw new Exception("Not supported to override the ScopeName property of a defined Custom Section subtype."); }
        // ReSharper restore ValueParameterNotUsed
    }

    #region Constructors

    /// <summary>
    /// Constructor for a new blank instance of a WaferLamellaWorkflowCustomSection.
    /// </summary>
    public WaferLamellaWorkflowCustomSection()
    {
      // Xml is always null in a fresh instance, so this always builds the default document. Object
      // initializers, as in the implicit conversion, then replace it.
      if (Xml == null) { initXml(); }
    }

    private void initXml()
    {
      var sb = new StringBuilder();
      // The root is stamped with xmlLatestVersion and the capital 'Version' attribute, so new
      // sections are always read as 1.0.1 and use the 'Name' element for WaferLocationName.
      sb.Append(@"<CustomSection scope=""RendarioWaferLamellaWorkflow"">"); sb.Append(Environment.NewLine);
      sb.Append(@"  <RendarioWorkflow Type=""Rendario.Workflows.WaferLamellaWorkflow"" Version=""");
      sb.Append(xmlLatestVersion);sb.Append(@""">");sb.Append(Environment.NewLine);
      sb.Append(@"  </RendarioWorkflow>"); sb.Append(Environment.NewLine);
      sb.Append(@"</CustomSection>");
      Xml = XElement.Parse(sb.ToString());
    }

    /// <summary>
    /// Implemented to support implicit conversion of a GenericCustomSection into a WaferLamellaWorkflowCustomSection.
    /// </summary>
    /// <param name="genericCustomSection"></param>
    /// <returns>A WaferLamellaWorkflowCustomSection holding the Xml of the GenericCustomSection.</returns>
    public static implicit operator WaferLamellaWorkflowCustomSection(GenericCustomSection genericCustomSection)
    {
      // The XElement is shared, not copied, so edits through either object change the same tree. A
      // null genericCustomSection throws NullReferenceException here.
      return new WaferLamellaWorkflowCustomSection { Xml = genericCustomSection.Xml  };
    }
    #endregion

    #region IWaferIdentifiers

    /// <summary>
    /// Gets or sets the WaferID by getting or setting the first configurable Label (WorkflowLabel) with the WaferID identifier type.
    /// </summary>
    public string WaferID
    {
      // Reads the first Label whose Type is "WaferID" anywhere in the document. Returns null when
      // that label or its Value attribute is missing.
      get { return GetWorkflowLabelValue(IdentifierType.WaferID); }
      // Updates the existing Label, or appends a new Label under Labels and creates Labels if
      // needed. Duplicate labels are never merged.
      set { SetWorkflowLabelValue(IdentifierType.WaferID, value); }
    }

    /// <summary>
    /// Gets or sets the LotID by getting or setting the first configurable Label (WorkflowLabel) with the LotID identifier type.
    /// </summary>
    public string LotID
    {
      get { return GetWorkflowLabelValue(IdentifierType.LotID); }
      set { SetWorkflowLabelValue(IdentifierType.LotID, value); }
    }

    /// <summary>
    /// Gets or sets the SampleID by getting or setting the first configurable Label (WorkflowLabel) with the SampleID identifier type.
    /// </summary>
    public string SampleID
    {
      get { return GetWorkflowLabelValue(IdentifierType.SampleID); }
      set { SetWorkflowLabelValue(IdentifierType.SampleID, value); }
    }

    /// <summary>
    /// Gets or sets the TrackingID by getting or setting the first configurable Label (WorkflowLabel) with the TrackingID identifier type.
    /// </summary>
    public string TrackingID
    {
      get { return GetWorkflowLabelValue(IdentifierType.TrackingID); }
      set { SetWorkflowLabelValue(IdentifierType.TrackingID, value); }
    }

    /// <summary>
    /// Gets or sets the DieID by getting or setting the first configurable Label (WorkflowLabel) with the DieID identifier type.
    /// </summary>
    public string DieID
    {
      get { return GetWorkflowLabelValue(IdentifierType.DieID); }
      set { SetWorkflowLabelValue(IdentifierType.DieID, value); }
    }

    /// <summary>
    /// Gets or sets the CarrierID by getting or setting the first configurable Label (WorkflowLabel) with the CarrierID identifier type.
    /// </summary>
    public string CarrierID
    {
      get { return GetWorkflowLabelValue(IdentifierType.CarrierID); }
      set { SetWorkflowLabelValue(IdentifierType.CarrierID, value); }
    }
    #endregion

    /// <summary>
    /// This is just a structure, but can be used to refer to a symbolic class since each structure type only 
    /// occurs once on a wafer.
    /// </summary>
    public StructureType StructureType
    {
      get
      {
        // Returns null for a missing or empty element. Otherwise it returns a new StructureType
        // with ID -1, because only the description is stored in the XML.
        return getStructureTypeFromNodeValue(StructureTypeElementName);

      }
      // Setting null throws, because value.Description is read. The element is created if missing.
      set { SetWorkflowChildNodeValue(StructureTypeElementName, value.Description); }
    }

    /// <summary>
    ///   This is a separately defined structure type used by the metrology application
    ///   to distinguish between a structure type that is being searched or measured and
    ///   the assigned, Structure type.  This is a string that is being reused by structure
    ///   searching to note the kind of structures that were found.  The possible strings
    ///   supported are identical to the various userSearchType strings, with different appended for the case when
    ///   we want to see multiple structures.
    /// </summary>
    public StructureType MetrologyType
    {
      get
      {
        return getStructureTypeFromNodeValue(MetrologyTypeElementName);
      }
      // Setting null throws NullReferenceException, as for StructureType.
      set { SetWorkflowChildNodeValue(MetrologyTypeElementName, value.Description); }
    }

    private StructureType getStructureTypeFromNodeValue(string structureTypeElementName)
    {
      string str = GetWorkflowChildNodeValue(structureTypeElementName);
      // An empty element is treated the same as a missing one, so callers never get a
      // StructureType with an empty description.
      if (string.IsNullOrEmpty(str)) {return null;}
      // The -1 ID marks an instance rebuilt from text that was never looked up in the database.
      // Its ID is not comparable to stored IDs.
      var val = new StructureType {Description = str,StructureTypeID = -1};
      return val;
    }

    /// <summary>
    /// A string which details the sites that have been processed, for example "9,0,0,0,etc."  The string is comma separated.
    ///  For each site, there is a digit which says whether it has been processed.  
    ///  The bits are as follows:
    ///  0x1 - Site was Lithographed successfully
    ///  0x2 - Site was scanned/processed by Offline Metrology software
    ///  </summary>
    public string ProcessSiteList
    {
      get { return GetWorkflowChildNodeValue(ProcessSiteListElementName); }
      set { SetWorkflowChildNodeValue(ProcessSiteListElementName, value); }
    }

    /// <summary>Identifies labels/tags that are to be assigned to the images presented by the instance of this schema</summary>
    public string TagList
    {
      get { return GetWorkflowChildNodeValue(TagListElementName); }
      set { SetWorkflowChildNodeValue(TagListElementName, value); }
    }

    /// <summary>
    /// Specifies whether the grid is flipped. 0 = grid is not flipped (default)
    /// </summary>
    public bool? TemGridIsFlipped
    {
      // "true"/"false" parse through the Boolean converter. Any other text, or a missing element,
      // yields null rather than an exception.
      get { return GetWorkflowSubPathNodeValue<bool?>(TemGridIsFlippedPath); }
      // A null value is written as an empty string, because null.ToString() on a Nullable gives
      // "". An empty element then reads back as null, since the converter fails and the getter
      // catches it.
      set { SetWorkflowChildNodeValue(TemGridIsFlippedElementName, value.ToString().ToLower());}
    }

    /// <summary>
    /// The WaferLocationName...
    /// </summary>
    public string WaferLocationName
    {
      get
      {
        // Check for xml version V1.0.0, if it's that then look for missing element
        return GetWorkflowSubPathNodeValue(XmlVersion == xmlVersionV100 ? WaferLocationNamePathV100 : WaferLocationNamePath);
      }
      set
      {
        // The setter, unlike the getter, throws when the workflow node is missing, because it has
        // nowhere to put the new element.
        var workflowElement = Xml.Descendants(RendarioWorkflowNode).FirstOrDefault();
        if (workflowElement == null)
        {
          throw new Exception("Missing expected XML node 'RendarioWorkflow'");
        }

        // Reuses the existing WaferLocation child or adds one, so a set never creates a duplicate
        // location block.
        var waferLocationElement = CustomSectionXmlHelper.GetOrCreateChildElement(workflowElement, WaferLocationElementName);

        CustomSectionXmlHelper.UpdateOrCreateChildElement(waferLocationElement,
          // Check for xml version V1.0.0, if it's that then look for missing element
          XmlVersion == xmlVersionV100 ? WaferLocationNameElementNameV100 : WaferLocationNameElementName, value);
      }
    }

    /// <summary>
    /// A convenience property for accessing the Description for the StructureType of a given workfow.
    /// </summary>
    public string StructureTypeDescription
    {
      // The getter runs twice and parses the XML each time. The result is still null-safe, because
      // both calls see the same document.
      get {  return StructureType == null ? null : StructureType.Description; }
    }

    /// <summary>
    /// A convenience property for accessing the Description for the MetrologyType of a given workfow.
    /// </summary>
    public string MetrologyTypeDescription
    {
      get {  return MetrologyType == null ? null : MetrologyType.Description; }
    }
    
    /// <summary>
    /// A string (up to 8 chars) for the grid id at which this instance of the workflow was generated.
    /// </summary>
    public string GridID
    {
      get { return GetWorkflowSubPathNodeValue(GridIDPath); }
    }

    /// <summary>
    /// The grid row of the die at which this workflow was generated. -1 if wafer level only.
    /// </summary>
    public int? GridRow
    {
      // Returns null when the element is missing or not an integer. The summary notes -1 for wafer
      // level only, which comes back as -1, not null.
      get { return GetWorkflowSubPathNodeValue<int?>(GridRowPath); }
    }

    /// <summary>
    /// The grid column of the die at which this workflow was generated. -1 if wafer level only.
    /// </summary>
    public int? GridCol
    {
      get { return GetWorkflowSubPathNodeValue<int?>(GridColPath); }
    }

    /// <summary>
    /// The WaferLocationOffsetX for the location at which this instance of the workflow was generated.
    /// </summary>
    public double? WaferLocationOffsetX
    {
      get { return GetWorkflowSubPathNodeValue<double?>(WaferLocationOffsetXPath); }
    }

    /// <summary>
    /// The WaferLocationOffsetY for the location at which this instance of the workflow was generated.
    /// </summary>
    public double? WaferLocationOffsetY
    {
      get { return GetWorkflowSubPathNodeValue<double?>(WaferLocationOffsetYPath); }
    }

    /// <summary>
    /// The WaferLocationX for the location at which this instance of the workflow was generated.
    /// </summary>
    public double? WaferLocationX
    {
      get { return GetWorkflowSubPathNodeValue<double?>(WaferLocationXPath); }
    }

    /// <summary>
    /// The WaferLocationY for the location at which this instance of the workflow was generated.
    /// </summary>
    public double? WaferLocationY
    {
      get { return GetWorkflowSubPathNodeValue<double?>(WaferLocationYPath); }
    }

    /// <summary>
    /// The WaferLocationRotation for the location at which this instance of the workflow was generated.
    /// </summary>
    public double? WaferLocationRotation
    {
      get { return GetWorkflowSubPathNodeValue<double?>(WaferLocationRotationPath); }
    }

    /// <summary>
    /// The DSID of the FIB_LAMELLA worfklow graph element (RelatedFile) that is the parent of this workflow - or empty DSID if not found.
    /// </summary>
    public DSID LamellaDSID
    {
      get {
        DSID dsid;
        // TryParse always assigns a new DSID, so on a missing or bad value this returns an empty
        // DSID (value -1, empty Guid), never null.
        DSID.TryParse(GetWorkflowSubPathNodeValue(LamellaDsidElementName), out dsid);
        return dsid;}
    }

    /// <summary>
    /// The DSID of the TEM_LAMELLA_WF graph element (related file) that is the child of this workflow - or an empty DSID if not found.
    /// </summary>
    public DSID ImageDSID
    {
      get {
        DSID dsid;
        // As with LamellaDSID, a failed parse leaves an empty DSID rather than null.
        DSID.TryParse(GetWorkflowSubPathNodeValue(ImageDsidElementName), out dsid);
        return dsid;}
    }
  }
}
