/*
 * Defines a flat catalogue of column-name strings as internal constants on a single struct, so the
 * rest of the assembly can name each column with a compiler-checked identifier instead of retyping
 * a literal. Nothing runs and nothing is shared at run time. Each member is a const string, which
 * C# makes implicitly static and copies into every expression that uses it when that code is
 * compiled, so there is no lookup and no call order. Each value spells its own identifier
 * character for character, except I, and members are kept in alphabetical order with case ignored.
 */
using System;

namespace Rendario.DataServices
{
	/// <summary>
	/// The struct holds only const members and no instance fields, so default(DbColumns) carries no
	/// data and callers reach each name through the type, as in DbColumns.ActivityID. Because it is
	/// internal, every reader of these constants is compiled in this same assembly, so an edited
	/// value reaches all uses on the next build. A misspelled member name fails to compile, whereas
	/// a misspelled literal would not.
	/// </summary>
	internal struct DbColumns
	{
		/// <summary>
		/// Entries beginning with an underscore head the list and keep the underscore inside the
		/// value. _cdsNbr yields "_cdsNbr", seven characters, with a lower-case c that the Cds
		/// names further down do not share, so an ordinal, case-sensitive comparison would not
		/// match it against a capitalised spelling.
		/// </summary>
		internal const string _cdsNbr = "_cdsNbr";
		internal const string _ClassDefinition = "_ClassDefinition";
		internal const string _ClassIdentifyingName = "_ClassIdentifyingName";
		internal const string _ClassLabel = "_ClassLabel";
		/// <summary>
		/// _MetrologyType and _StructureType have plain twins later in the list, MetrologyType and
		/// StructureType. Each spelling is its own constant with its own value, so picking the one
		/// without the underscore names a different column rather than failing to compile.
		/// </summary>
		internal const string _MetrologyType = "_MetrologyType";
		internal const string _ModelDefinition = "_ModelDefinition";
		internal const string _ModelIdentifyingName = "_ModelIdentifyingName";
		internal const string _ModelLabel = "_ModelLabel";
		internal const string _StructureType = "_StructureType";
		internal const string _TagLabel = "_TagLabel";
		/// <summary>
		/// AbbreviatedLabel, Abbreviation and the later Label and OtherLabel only share letters.
		/// Nothing in this struct ties one member to another, so a common prefix or suffix is just
		/// part of the text of each value.
		/// </summary>
		internal const string AbbreviatedLabel = "AbbreviatedLabel";
		internal const string Abbreviation = "Abbreviation";
		/// <summary>
		/// AbsoluteMax and AbsoluteMin are the first of four Max/Min pairs built the same way,
		/// followed by CautionMax/CautionMin, CriticalMax/CriticalMin and WarningMax/WarningMin.
		/// Max comes before Min in each pair only because the list is alphabetical, not because of
		/// any precedence between them.
		/// </summary>
		internal const string AbsoluteMax = "AbsoluteMax";
		internal const string AbsoluteMin = "AbsoluteMin";
		internal const string AccelerationVoltage = "AccelerationVoltage";
		/// <summary>
		/// From ActivityExecDtm down to ActivityExecutionStatus, nineteen consecutive members begin
		/// with ActivityExec. The case-ignoring alphabetical order keeps such a family together, so
		/// a new member with this prefix belongs inside the run rather than at the end of the
		/// struct.
		/// </summary>
		internal const string ActivityExecDtm = "ActivityExecDtm";
		internal const string ActivityExecGuid = "ActivityExecGuid";
		internal const string ActivityExecHierarchyID = "ActivityExecHierarchyID";
		internal const string ActivityExecHierarchyPath = "ActivityExecHierarchyPath";
		internal const string ActivityExecID = "ActivityExecID";
		internal const string ActivityExecNodeName = "ActivityExecNodeName";
		/// <summary>
		/// ActivityExecStatus stands on its own and also heads a set ending in Definition, ID,
		/// Label and Name. The same four-suffix shape recurs for many types below, for example
		/// AgentType, ComputerRole, DeviceType, ItemCategory and Severity, and within one set only
		/// the suffix differs.
		/// </summary>
		internal const string ActivityExecStatus = "ActivityExecStatus";
		internal const string ActivityExecStatusDefinition = "ActivityExecStatusDefinition";
		internal const string ActivityExecStatusDtm = "ActivityExecStatusDtm";
		internal const string ActivityExecStatusID = "ActivityExecStatusID";
		internal const string ActivityExecStatusLabel = "ActivityExecStatusLabel";
		internal const string ActivityExecStatusName = "ActivityExecStatusName";
		internal const string ActivityExecTagPipeList = "ActivityExecTagPipeList";
		internal const string ActivityExecType = "ActivityExecType";
		internal const string ActivityExecTypeDefinition = "ActivityExecTypeDefinition";
		internal const string ActivityExecTypeID = "ActivityExecTypeID";
		internal const string ActivityExecTypeLabel = "ActivityExecTypeLabel";
		internal const string ActivityExecTypeName = "ActivityExecTypeName";
		/// <summary>
		/// ActivityExecutionStatus spells the middle word in full while its neighbours use
		/// ActivityExecStatus. The two are different strings, 23 and 18 characters long, and are
		/// not interchangeable in an exact comparison.
		/// </summary>
		internal const string ActivityExecutionStatus = "ActivityExecutionStatus";
		internal const string ActivityGuid = "ActivityGuid";
		internal const string ActivityID = "ActivityID";
		internal const string ActivityName = "ActivityName";
		/// <summary>
		/// Members ending in List, such as this one, ActivityTypeIDList just below and later
		/// DBIDList, FileIDList and InstrumentIDList, hold only their own name as text like every
		/// other constant here. The struct neither builds nor splits any list.
		/// </summary>
		internal const string ActivityPropertyTypeList = "ActivityPropertyTypeList";
		internal const string ActivityType = "ActivityType";
		internal const string ActivityTypeDefinition = "ActivityTypeDefinition";
		internal const string ActivityTypeID = "ActivityTypeID";
		internal const string ActivityTypeIDList = "ActivityTypeIDList";
		internal const string ActivityTypeLabel = "ActivityTypeLabel";
		internal const string ActivityTypeName = "ActivityTypeName";
		/// <summary>
		/// ActivityUniqueName is singular, while AfterActivityUniqueNames and
		/// BeforeActivityUniqueNames end in a plural s. That one character makes them separate
		/// strings of 18, 24 and 25 characters.
		/// </summary>
		internal const string ActivityUniqueName = "ActivityUniqueName";
		internal const string ActivityVersionGuid = "ActivityVersionGuid";
		internal const string ActivityVersionID = "ActivityVersionID";
		internal const string ActivityVersionNodeID = "ActivityVersionNodeID";
		/// <summary>
		/// AElement and BElement members come in matching sets of five suffixes: DBID, ID,
		/// RowInsDtm, Type and TypeID. Code written for one side can be mirrored for the other by
		/// swapping the leading letter. Because case is ignored in the ordering, the A set sorts
		/// after ActivityVersionNodeID and the B set after BeginY.
		/// </summary>
		internal const string AElementDBID = "AElementDBID";
		internal const string AElementID = "AElementID";
		internal const string AElementRowInsDtm = "AElementRowInsDtm";
		internal const string AElementType = "AElementType";
		internal const string AElementTypeID = "AElementTypeID";
		internal const string AfterActivityUniqueNames = "AfterActivityUniqueNames";
		internal const string AgentGuid = "AgentGuid";
		internal const string AgentID = "AgentID";
		internal const string AgentType = "AgentType";
		internal const string AgentTypeDefinition = "AgentTypeDefinition";
		internal const string AgentTypeID = "AgentTypeID";
		internal const string AgentTypeLabel = "AgentTypeLabel";
		internal const string AgentTypeName = "AgentTypeName";
		/// <summary>
		/// AlignmentSiteListID and the later ProcessSiteListID both end in SiteListID, which also
		/// exists as its own member. Under exact comparison "SiteListID" does not equal either
		/// prefixed form, so each must be referenced by its own constant.
		/// </summary>
		internal const string AlignmentSiteListID = "AlignmentSiteListID";
		internal const string AllowsMultipleContents = "AllowsMultipleContents";
		internal const string Angle = "Angle";
		/// <summary>
		/// AngleEdgeType and AngleWedgeType each come as the four-member Definition, ID, Label and
		/// Name set. AngleEdgeTypeID is reused further down with Line1 and Line2 prefixes, and
		/// those are distinct constants, not aliases of this one.
		/// </summary>
		internal const string AngleEdgeTypeDefinition = "AngleEdgeTypeDefinition";
		internal const string AngleEdgeTypeID = "AngleEdgeTypeID";
		internal const string AngleEdgeTypeLabel = "AngleEdgeTypeLabel";
		internal const string AngleEdgeTypeName = "AngleEdgeTypeName";
		internal const string AngleWedgeTypeDefinition = "AngleWedgeTypeDefinition";
		internal const string AngleWedgeTypeID = "AngleWedgeTypeID";
		internal const string AngleWedgeTypeLabel = "AngleWedgeTypeLabel";
		internal const string AngleWedgeTypeName = "AngleWedgeTypeName";
		internal const string ApplicationScopeID = "ApplicationScopeID";
		internal const string ArialDose = "ArialDose";
		internal const string AsOfDtm = "AsOfDtm";
		/// <summary>
		/// AssemblyName and AssemblyVersion have session-prefixed counterparts, SessionAssemblyName
		/// and SessionAssemblyVersion, but AssemblyFilepath has none. A prefix seen on one member
		/// of a group therefore cannot be assumed to exist for its siblings.
		/// </summary>
		internal const string AssemblyFilepath = "AssemblyFilepath";
		internal const string AssemblyName = "AssemblyName";
		internal const string AssemblyVersion = "AssemblyVersion";
		internal const string AssociatedFileID = "AssociatedFileID";
		internal const string AttachedToElementCt = "AttachedToElementCt";
		internal const string Barcode = "Barcode";
		internal const string BasedOnActivityHierarchyID = "BasedOnActivityHierarchyID";
		internal const string BasedOnActivityHierarchyLevel = "BasedOnActivityHierarchyLevel";
		internal const string BasedOnActivityID = "BasedOnActivityID";
		/// <summary>
		/// BaseFilename has a lower-case n in Filename, while ThumbnailBaseFileName capitalises the
		/// N. An ordinal, case-sensitive comparison treats the two spellings as different, so copy
		/// the casing exactly when pairing them.
		/// </summary>
		internal const string BaseFilename = "BaseFilename";
		internal const string BatchID = "BatchID";
		internal const string BeamCurrent = "BeamCurrent";
		internal const string BeamTypeID = "BeamTypeID";
		internal const string BeforeActivityUniqueNames = "BeforeActivityUniqueNames";
		/// <summary>
		/// BeginX, BeginY, EndX and EndY form a base quartet that reappears under three prefixes,
		/// EdgePair, Line1 and Line2, giving sixteen coordinate members in all. Each prefixed name
		/// is a separate value and does not equal the bare one.
		/// </summary>
		internal const string BeginX = "BeginX";
		internal const string BeginY = "BeginY";
		internal const string BElementDBID = "BElementDBID";
		internal const string BElementID = "BElementID";
		internal const string BElementRowInsDtm = "BElementRowInsDtm";
		internal const string BElementType = "BElementType";
		internal const string BElementTypeID = "BElementTypeID";
		internal const string BrowserName = "BrowserName";
		internal const string BrowserVersion = "BrowserVersion";
		internal const string CachedFileID = "CachedFileID";
		internal const string CarrierID = "CarrierID";
		internal const string CascadeDelete = "CascadeDelete";
		internal const string CautionMax = "CautionMax";
		internal const string CautionMin = "CautionMin";
		/// <summary>
		/// CdsRetainDays and the CdsSyncStatus set capitalise Cds, as do IsCdsEnabled,
		/// IsCdsTempDisabled and DisableCdsSyncUntilDtm. Only _cdsNbr uses a lower-case c, so a
		/// case-sensitive search for "Cds" misses it.
		/// </summary>
		internal const string CdsRetainDays = "CdsRetainDays";
		internal const string CdsSyncStatusDefinition = "CdsSyncStatusDefinition";
		internal const string CdsSyncStatusID = "CdsSyncStatusID";
		internal const string CdsSyncStatusLabel = "CdsSyncStatusLabel";
		internal const string CdsSyncStatusName = "CdsSyncStatusName";
		internal const string ClassName = "ClassName";
		/// <summary>
		/// Col has a matching Row, and both have Min and Max forms: MinCol, MaxCol, MinRow and
		/// MaxRow. Col is three characters rather than the full word, so an exact lookup for
		/// "Column" finds none of these.
		/// </summary>
		internal const string Col = "Col";
		internal const string Comment = "Comment";
		internal const string CommentCt = "CommentCt";
		internal const string CommentID = "CommentID";
		internal const string CommercialIDDescription = "CommercialIDDescription";
		internal const string ComputerID = "ComputerID";
		internal const string ComputerName = "ComputerName";
		internal const string ComputerRoleDefinition = "ComputerRoleDefinition";
		internal const string ComputerRoleID = "ComputerRoleID";
		internal const string ComputerRoleLabel = "ComputerRoleLabel";
		internal const string ComputerRoleName = "ComputerRoleName";
		internal const string Config = "Config";
		internal const string ConfigCt = "ConfigCt";
		internal const string ConfigurationName = "ConfigurationName";
		internal const string ConnectionMethodID = "ConnectionMethodID";
		internal const string ContainedItemTypeID = "ContainedItemTypeID";
		/// <summary>
		/// Container_CustomUniqueId ends in Id with a lower-case d, while Item_CustomUniqueID and
		/// CustomUniqueID end in upper-case ID, and CustomUniqueIdentifier is yet another value.
		/// Under case-sensitive comparison all four are distinct, so the casing of each must be
		/// kept as written.
		/// </summary>
		internal const string Container_CustomUniqueId = "Container_CustomUniqueId";
		internal const string ContainerItemTypeID = "ContainerItemTypeID";
		internal const string ContainerTypeID = "ContainerTypeID";
		internal const string ControlJobID = "ControlJobID";
		internal const string CoordinateSystemType = "CoordinateSystemType";
		internal const string CoordinateSystemTypeDefinition = "CoordinateSystemTypeDefinition";
		internal const string CoordinateSystemTypeID = "CoordinateSystemTypeID";
		internal const string CoordinateSystemTypeLabel = "CoordinateSystemTypeLabel";
		internal const string CoordinateSystemTypeName = "CoordinateSystemTypeName";
		internal const string Count = "Count";
		/// <summary>
		/// CreatedDatetime and CreatedDtm are both present as separate strings of 15 and 10
		/// characters, and StatusUpdatedDatetime also uses the longer ending. Most time-like names
		/// here end in Dtm, but the two endings are not interchangeable.
		/// </summary>
		internal const string CreatedDatetime = "CreatedDatetime";
		internal const string CreatedDtm = "CreatedDtm";
		/// <summary>
		/// CreatedOrStatusEndDtm sorts before CreatedOrStatusStartDtm only because End precedes
		/// Start alphabetically. Their unprefixed relatives EndDtm and StartDtm are separate
		/// members elsewhere in the list.
		/// </summary>
		internal const string CreatedOrStatusEndDtm = "CreatedOrStatusEndDtm";
		internal const string CreatedOrStatusStartDtm = "CreatedOrStatusStartDtm";
		internal const string CreateStagingTableFromTableNameOverride = "CreateStagingTableFromTableNameOverride";
		internal const string CriticalMax = "CriticalMax";
		internal const string CriticalMin = "CriticalMin";
		/// <summary>
		/// Ct and Count are separate constants, two and five characters long. The Ct ending appears
		/// on many names here, such as CommentCt, ItemCt and TotalCt, while Count occurs only as
		/// its own member.
		/// </summary>
		internal const string Ct = "Ct";
		internal const string CustomChecksum = "CustomChecksum";
		internal const string CustomerInstrumentID = "CustomerInstrumentID";
		internal const string CustomLabel = "CustomLabel";
		internal const string CustomUniqueID = "CustomUniqueID";
		internal const string CustomUniqueIdentifier = "CustomUniqueIdentifier";
		internal const string CutEdgeCalibrationX = "CutEdgeCalibrationX";
		internal const string CutEdgeCalibrationY = "CutEdgeCalibrationY";
		internal const string DataOperationDefinition = "DataOperationDefinition";
		internal const string DataOperationLabel = "DataOperationLabel";
		internal const string DataOperationType = "DataOperationType";
		internal const string DataOperationTypeDefinition = "DataOperationTypeDefinition";
		internal const string DataOperationTypeID = "DataOperationTypeID";
		internal const string DataOperationTypeLabel = "DataOperationTypeLabel";
		internal const string DataOperationTypeName = "DataOperationTypeName";
		/// <summary>
		/// Names here mix DB and Db. DBEngineType*, DBErrorID, DBGuid, DBID and DBVersionID use
		/// upper case, while DbFriendlyName, DbInstance and DbToolType use mixed case, and the
		/// later MaxDbid and TableDb differ again. Each value matches its identifier exactly, so
		/// the identifier's casing is the one to use.
		/// </summary>
		internal const string DBEngineTypeDefinition = "DBEngineTypeDefinition";
		internal const string DBEngineTypeID = "DBEngineTypeID";
		internal const string DBEngineTypeLabel = "DBEngineTypeLabel";
		internal const string DBEngineTypeName = "DBEngineTypeName";
		internal const string DBErrorID = "DBErrorID";
		internal const string DBErrorName = "DBErrorName";
		internal const string DbFriendlyName = "DbFriendlyName";
		internal const string DBGuid = "DBGuid";
		internal const string DBID = "DBID";
		internal const string DBIDAtTimeOfDelete = "DBIDAtTimeOfDelete";
		internal const string DBIDList = "DBIDList";
		internal const string DbInstance = "DbInstance";
		internal const string DbToolType = "DbToolType";
		internal const string DBVersionID = "DBVersionID";
		internal const string DefectClassCode = "DefectClassCode";
		internal const string Definition = "Definition";
		internal const string Defocus = "Defocus";
		internal const string DeletedDtm = "DeletedDtm";
		internal const string DeletionBatchGuid = "DeletionBatchGuid";
		internal const string DerivedFromActivityExecID = "DerivedFromActivityExecID";
		internal const string Description = "Description";
		internal const string DestinationLocationID = "DestinationLocationID";
		internal const string DeviceInstanceCt = "DeviceInstanceCt";
		internal const string DeviceInstanceID = "DeviceInstanceID";
		internal const string DeviceTypeCt = "DeviceTypeCt";
		internal const string DeviceTypeDefinition = "DeviceTypeDefinition";
		internal const string DeviceTypeID = "DeviceTypeID";
		internal const string DeviceTypeLabel = "DeviceTypeLabel";
		internal const string DeviceTypeName = "DeviceTypeName";
		internal const string DieID = "DieID";
		internal const string DisableCdsSyncUntilDtm = "DisableCdsSyncUntilDtm";
		internal const string DisplayOverrideUnit = "DisplayOverrideUnit";
		/// <summary>
		/// DisplayOverrideUnit ends in a singular Unit, while DisplayUnits and the prefixed
		/// EventPropertyDisplayUnits and PropertyTypeDisplayUnits end in Units. A one-letter
		/// difference is enough to make the strings unequal.
		/// </summary>
		internal const string DisplayPreferenceNbr = "DisplayPreferenceNbr";
		internal const string DisplayProperties = "DisplayProperties";
		internal const string DisplaySiPrefix = "DisplaySiPrefix";
		internal const string DisplayUnits = "DisplayUnits";
		/// <summary>
		/// DotNetType also appears as ParameterDotNetType in the Parameter family. Each is its own
		/// constant, so a change to one value does not carry over to the other.
		/// </summary>
		internal const string DotNetType = "DotNetType";
		internal const string DriftCorrectionInterval = "DriftCorrectionInterval";
		/// <summary>
		/// DSALInstanceID, DSALVersion and the later SessionDSALVersion are upper case throughout,
		/// DsServiceInstance uses Ds, and DSVersionExtendedProperty uses DS. The casing of each
		/// value follows its identifier, not a shared convention.
		/// </summary>
		internal const string DSALInstanceID = "DSALInstanceID";
		internal const string DSALVersion = "DSALVersion";
		internal const string DsServiceInstance = "DsServiceInstance";
		internal const string DSVersionExtendedProperty = "DSVersionExtendedProperty";
		internal const string Duration = "Duration";
		internal const string DwellTime = "DwellTime";
		internal const string EdgePairBeginX = "EdgePairBeginX";
		internal const string EdgePairBeginY = "EdgePairBeginY";
		internal const string EdgePairEndX = "EdgePairEndX";
		internal const string EdgePairEndY = "EdgePairEndY";
		internal const string EditWarning = "EditWarning";
		internal const string EffectiveDtm = "EffectiveDtm";
		internal const string ElapsedSeconds = "ElapsedSeconds";
		internal const string ElementGroupID = "ElementGroupID";
		internal const string ElementGroupName = "ElementGroupName";
		internal const string ElementGuid = "ElementGuid";
		internal const string ElementID = "ElementID";
		/// <summary>
		/// ElementLinkCtA and ElementLinkCtB put the A/B marker at the end of the name, whereas the
		/// AElement and BElement sets put it at the front. Code pairing the two schemes cannot
		/// derive one spelling from the other by moving the letter in the same place.
		/// </summary>
		internal const string ElementLinkCtA = "ElementLinkCtA";
		internal const string ElementLinkCtB = "ElementLinkCtB";
		internal const string ElementLinkType = "ElementLinkType";
		internal const string ElementLinkTypeDefinition = "ElementLinkTypeDefinition";
		internal const string ElementLinkTypeID = "ElementLinkTypeID";
		internal const string ElementLinkTypeLabel = "ElementLinkTypeLabel";
		internal const string ElementLinkTypeName = "ElementLinkTypeName";
		internal const string ElementPropertyCt = "ElementPropertyCt";
		internal const string ElementPropertyTypeHash = "ElementPropertyTypeHash";
		internal const string ElementPropertyTypeID = "ElementPropertyTypeID";
		/// <summary>
		/// ElementType exists bare alongside AElementType and BElementType, and also heads its own
		/// Definition, ID, Label and Name set. All of these are distinct strings.
		/// </summary>
		internal const string ElementType = "ElementType";
		internal const string ElementTypeDefinition = "ElementTypeDefinition";
		internal const string ElementTypeID = "ElementTypeID";
		internal const string ElementTypeLabel = "ElementTypeLabel";
		internal const string ElementTypeName = "ElementTypeName";
		internal const string EndDtm = "EndDtm";
		internal const string EndLocationID = "EndLocationID";
		internal const string EndX = "EndX";
		internal const string EndY = "EndY";
		internal const string EnumNbr = "EnumNbr";
		internal const string ErrorCodeCt = "ErrorCodeCt";
		internal const string ErrorCodeDefinition = "ErrorCodeDefinition";
		internal const string ErrorCodeID = "ErrorCodeID";
		internal const string ErrorCodeLabel = "ErrorCodeLabel";
		internal const string ErrorCodeName = "ErrorCodeName";
		internal const string ErrorConfigID = "ErrorConfigID";
		internal const string ErrorDefinitionCt = "ErrorDefinitionCt";
		internal const string ErrorDefinitionID = "ErrorDefinitionID";
		internal const string ErrorDtm = "ErrorDtm";
		internal const string ErrorMessageCt = "ErrorMessageCt";
		internal const string ErrorNotificationCt = "ErrorNotificationCt";
		internal const string EventCt = "EventCt";
		internal const string EventDtm = "EventDtm";
		/// <summary>
		/// The EventProperty members are not uniform about the word Type. EventPropertyRetainDays
		/// and EventPropertySeverityRank omit it, while EventPropertyTypeIsActive and
		/// EventPropertyTypeUpdConfigDtm include it, so each name must be copied as written rather
		/// than built from a pattern.
		/// </summary>
		internal const string EventPropertyDatatype = "EventPropertyDatatype";
		internal const string EventPropertyDatatypeID = "EventPropertyDatatypeID";
		internal const string EventPropertyDisplayUnits = "EventPropertyDisplayUnits";
		internal const string EventPropertyRetainDays = "EventPropertyRetainDays";
		internal const string EventPropertySeverityRank = "EventPropertySeverityRank";
		internal const string EventPropertyStorageUnits = "EventPropertyStorageUnits";
		internal const string EventPropertyThresholdType = "EventPropertyThresholdType";
		internal const string EventPropertyThresholdTypeID = "EventPropertyThresholdTypeID";
		internal const string EventPropertyType = "EventPropertyType";
		internal const string EventPropertyTypeDiagnosticSettingID = "EventPropertyTypeDiagnosticSettingID";
		internal const string EventPropertyTypeID = "EventPropertyTypeID";
		internal const string EventPropertyTypeIDList = "EventPropertyTypeIDList";
		internal const string EventPropertyTypeIsActive = "EventPropertyTypeIsActive";
		internal const string EventPropertyTypeLabel = "EventPropertyTypeLabel";
		internal const string EventPropertyTypeList = "EventPropertyTypeList";
		internal const string EventPropertyTypeName = "EventPropertyTypeName";
		internal const string EventPropertyTypeUpdConfigDtm = "EventPropertyTypeUpdConfigDtm";
		internal const string EventPropertyTypeUpdConfigID = "EventPropertyTypeUpdConfigID";
		/// <summary>
		/// EventType mirrors part of EventPropertyType with IsActive, RetainDays, UpdConfigDtm and
		/// UpdConfigID suffixes. Bare IsActive, RetainDays, UpdConfigDtm and UpdConfigID also exist
		/// near the end of the list as separate values.
		/// </summary>
		internal const string EventType = "EventType";
		internal const string EventTypeID = "EventTypeID";
		internal const string EventTypeIsActive = "EventTypeIsActive";
		internal const string EventTypeLabel = "EventTypeLabel";
		internal const string EventTypeName = "EventTypeName";
		internal const string EventTypeRetainDays = "EventTypeRetainDays";
		internal const string EventTypeUpdConfigDtm = "EventTypeUpdConfigDtm";
		internal const string EventTypeUpdConfigID = "EventTypeUpdConfigID";
		internal const string ExceptionClassDescription = "ExceptionClassDescription";
		internal const string ExceptionClassName = "ExceptionClassName";
		internal const string ExceptionDetail = "ExceptionDetail";
		/// <summary>
		/// Five members begin with Exclude (ChildSampleIDs, JobActivities, RecipeActivities,
		/// SampleImages, SiteActivities) and four with Include (Aggregates, All, AllFailures,
		/// MinimalData). The Include names sort later under I, so the two groups are not adjacent.
		/// </summary>
		internal const string ExcludeChildSampleIDs = "ExcludeChildSampleIDs";
		internal const string ExcludeJobActivities = "ExcludeJobActivities";
		internal const string ExcludeRecipeActivities = "ExcludeRecipeActivities";
		internal const string ExcludeSampleImages = "ExcludeSampleImages";
		internal const string ExcludeSiteActivities = "ExcludeSiteActivities";
		internal const string ExecutedDtm = "ExecutedDtm";
		internal const string Extension = "Extension";
		internal const string ExternalAgentComputerID = "ExternalAgentComputerID";
		internal const string ExternalAgentID = "ExternalAgentID";
		internal const string ExternalAgentSoftwareType = "ExternalAgentSoftwareType";
		internal const string ExternalAgentSoftwareTypeID = "ExternalAgentSoftwareTypeID";
		/// <summary>
		/// FailCt and FailedCt differ by two letters and are separate values. RecipeCtFailed and
		/// SiteCtFailed put Failed after Ct instead of before it, so no single rule yields all four
		/// spellings.
		/// </summary>
		internal const string FailCt = "FailCt";
		internal const string FailedCt = "FailedCt";
		internal const string FileDBID = "FileDBID";
		internal const string FileGuid = "FileGuid";
		internal const string FileID = "FileID";
		internal const string FileIDList = "FileIDList";
		internal const string FileInsertedDtm = "FileInsertedDtm";
		internal const string FileMetadataID = "FileMetadataID";
		internal const string Filename = "Filename";
		internal const string Filepath = "Filepath";
		/// <summary>
		/// FilepathText extends Filepath, and the later SourceFilepath and ThumbnailFilepath prefix
		/// it. These keep the lower-case p of Filepath, unlike ThumbnailBaseFileName, which
		/// capitalises its N.
		/// </summary>
		internal const string FilepathText = "FilepathText";
		internal const string FilePreviewTypeDefinition = "FilePreviewTypeDefinition";
		internal const string FilePreviewTypeID = "FilePreviewTypeID";
		internal const string FilePreviewTypeLabel = "FilePreviewTypeLabel";
		internal const string FilePreviewTypeName = "FilePreviewTypeName";
		internal const string FileTagPipeList = "FileTagPipeList";
		internal const string FileType = "FileType";
		internal const string FileTypeDefinition = "FileTypeDefinition";
		internal const string FileTypeID = "FileTypeID";
		internal const string FileTypeLabel = "FileTypeLabel";
		internal const string FileTypeName = "FileTypeName";
		internal const string FilterAgentID = "FilterAgentID";
		internal const string FinishCt = "FinishCt";
		/// <summary>
		/// FirstName and LastName have user-prefixed twins, UserFirstName and UserLastName. The
		/// prefixed and bare forms are four separate strings.
		/// </summary>
		internal const string FirstName = "FirstName";
		internal const string FirstParentActivityExecID = "FirstParentActivityExecID";
		internal const string FormatString = "FormatString";
		internal const string FriendlyName = "FriendlyName";
		/// <summary>
		/// FromFileID, FromItemID and FromLocationNbr pair with ToItemID and ToLocationNbr, but
		/// there is no ToFileID. A From member does not guarantee a To counterpart.
		/// </summary>
		internal const string FromFileID = "FromFileID";
		internal const string FromItemID = "FromItemID";
		internal const string FromLocationNbr = "FromLocationNbr";
		internal const string GridID = "GridID";
		internal const string GridItemID = "GridItemID";
		internal const string HasLocations = "HasLocations";
		internal const string HasThumbnail = "HasThumbnail";
		internal const string Height = "Height";
		internal const string HierarchyLevel = "HierarchyLevel";
		internal const string HostName = "HostName";
		internal const string I = "i";
		internal const string IButton = "IButton";
		/// <summary>
		/// ID is the bare two-letter name in upper case. Dozens of members end in the same ID, but
		/// Container_CustomUniqueId and MaxDbid are spelled with different casing.
		/// </summary>
		internal const string ID = "ID";
		internal const string IdentifyingName = "IdentifyingName";
		internal const string IdentityInsert = "IdentityInsert";
		internal const string IdleTimeMs = "IdleTimeMs";
		internal const string IgnoredCt = "IgnoredCt";
		internal const string ImageCt = "ImageCt";
		internal const string ImageCtDiag = "ImageCtDiag";
		internal const string ImageTypes = "ImageTypes";
		internal const string IncludeAggregates = "IncludeAggregates";
		internal const string IncludeAll = "IncludeAll";
		internal const string IncludeAllFailures = "IncludeAllFailures";
		internal const string IncludeMinimalData = "IncludeMinimalData";
		internal const string IndexedLocationLabel = "IndexedLocationLabel";
		internal const string IndexNbr = "IndexNbr";
		internal const string InnerDiameter = "InnerDiameter";
		internal const string InputElementID = "InputElementID";
		internal const string InputProperties = "InputProperties";
		internal const string InsertedDtm = "InsertedDtm";
		/// <summary>
		/// Twenty consecutive members, from Instrument through InstrumentRetainDays, begin with
		/// Instrument. They include full Definition, ID, Label and Name sets for InstrumentClass
		/// and InstrumentModel. The bare Manufacturer member later is separate from
		/// InstrumentManufacturer.
		/// </summary>
		internal const string Instrument = "Instrument";
		internal const string InstrumentClass = "InstrumentClass";
		internal const string InstrumentClassDefinition = "InstrumentClassDefinition";
		internal const string InstrumentClassID = "InstrumentClassID";
		internal const string InstrumentClassLabel = "InstrumentClassLabel";
		internal const string InstrumentClassName = "InstrumentClassName";
		internal const string InstrumentComputerID = "InstrumentComputerID";
		internal const string InstrumentComputerName = "InstrumentComputerName";
		internal const string InstrumentConfigurationName = "InstrumentConfigurationName";
		internal const string InstrumentEventConfigID = "InstrumentEventConfigID";
		internal const string InstrumentID = "InstrumentID";
		internal const string InstrumentIDList = "InstrumentIDList";
		internal const string InstrumentList = "InstrumentList";
		internal const string InstrumentManufacturer = "InstrumentManufacturer";
		internal const string InstrumentModel = "InstrumentModel";
		internal const string InstrumentModelDefinition = "InstrumentModelDefinition";
		internal const string InstrumentModelID = "InstrumentModelID";
		internal const string InstrumentModelLabel = "InstrumentModelLabel";
		internal const string InstrumentModelName = "InstrumentModelName";
		internal const string InstrumentRetainDays = "InstrumentRetainDays";
		internal const string IntersectionX = "IntersectionX";
		internal const string IntersectionY = "IntersectionY";
		internal const string InvertTagsFilter = "InvertTagsFilter";
		internal const string IPAddress = "IPAddress";
		/// <summary>
		/// Twenty consecutive members, IsActive through IsVisible, begin with Is. The same word
		/// also sits inside EventTypeIsActive, StatusIsTerminal and MetrologySessionIsVisible,
		/// which sort by their first word instead and are separate values from the bare forms.
		/// </summary>
		internal const string IsActive = "IsActive";
		internal const string IsActiveForUI = "IsActiveForUI";
		internal const string IsAdvanced = "IsAdvanced";
		internal const string IsCdsEnabled = "IsCdsEnabled";
		internal const string IsCdsTempDisabled = "IsCdsTempDisabled";
		internal const string IsComposite = "IsComposite";
		internal const string IsDefinedByElementProperties = "IsDefinedByElementProperties";
		internal const string IsDirty = "IsDirty";
		internal const string IsDynamicProperty = "IsDynamicProperty";
		internal const string IsEnabled = "IsEnabled";
		internal const string IsIdle = "IsIdle";
		internal const string IsPreferred = "IsPreferred";
		internal const string IsRequired = "IsRequired";
		internal const string IsSqlQuoted = "IsSqlQuoted";
		internal const string IsSystem = "IsSystem";
		internal const string IsTerminal = "IsTerminal";
		internal const string IsThumbnail = "IsThumbnail";
		internal const string IsTopPerTool = "IsTopPerTool";
		internal const string IsValid = "IsValid";
		internal const string IsVisible = "IsVisible";
		/// <summary>
		/// The underscore in Item_CustomUniqueID sits mid-name, and with case ignored it sorts
		/// ahead of letters, which puts this member before ItemCategory.
		/// </summary>
		internal const string Item_CustomUniqueID = "Item_CustomUniqueID";
		internal const string ItemCategory = "ItemCategory";
		internal const string ItemCategoryDefinition = "ItemCategoryDefinition";
		internal const string ItemCategoryID = "ItemCategoryID";
		internal const string ItemCategoryLabel = "ItemCategoryLabel";
		internal const string ItemCategoryName = "ItemCategoryName";
		internal const string ItemCt = "ItemCt";
		internal const string ItemGuid = "ItemGuid";
		internal const string ItemID = "ItemID";
		internal const string ItemObservanceID = "ItemObservanceID";
		internal const string ItemOrientationDefinition = "ItemOrientationDefinition";
		internal const string ItemOrientationID = "ItemOrientationID";
		internal const string ItemOrientationLabel = "ItemOrientationLabel";
		internal const string ItemOrientationName = "ItemOrientationName";
		internal const string ItemStatusDefinition = "ItemStatusDefinition";
		internal const string ItemStatusID = "ItemStatusID";
		internal const string ItemStatusLabel = "ItemStatusLabel";
		internal const string ItemStatusName = "ItemStatusName";
		internal const string ItemType = "ItemType";
		internal const string ItemTypeDefinition = "ItemTypeDefinition";
		internal const string ItemTypeID = "ItemTypeID";
		internal const string ItemTypeLabel = "ItemTypeLabel";
		internal const string ItemTypeName = "ItemTypeName";
		internal const string ItemTypeValidContentID = "ItemTypeValidContentID";
		internal const string JobActivityExecID = "JobActivityExecID";
		internal const string JobGuid = "JobGuid";
		internal const string JobName = "JobName";
		internal const string JobNumber = "JobNumber";
		internal const string JobNumberIdentifier = "JobNumberIdentifier";
		/// <summary>
		/// Label, LabelCt and Labels are three separate values. Label and Labels differ only by a
		/// trailing s, five and six characters long.
		/// </summary>
		internal const string Label = "Label";
		internal const string LabelCt = "LabelCt";
		internal const string Labels = "Labels";
		internal const string LabelTypeDefinition = "LabelTypeDefinition";
		internal const string LabelTypeID = "LabelTypeID";
		internal const string LabelTypeLabel = "LabelTypeLabel";
		internal const string LabelTypeName = "LabelTypeName";
		internal const string LamellaStatusDefinition = "LamellaStatusDefinition";
		internal const string LamellaStatusID = "LamellaStatusID";
		internal const string LamellaStatusLabel = "LamellaStatusLabel";
		internal const string LamellaStatusName = "LamellaStatusName";
		internal const string LastFailedDtm = "LastFailedDtm";
		internal const string LastName = "LastName";
		internal const string LastResumedDtm = "LastResumedDtm";
		internal const string LastSyncStartDtm = "LastSyncStartDtm";
		internal const string LastSyncStoptDtm = "LastSyncStoptDtm";
		internal const string LastSyncVersion = "LastSyncVersion";
		internal const string LastUpdDtm = "LastUpdDtm";
		internal const string LatestOnly = "LatestOnly";
		internal const string LatestStatusDtm = "LatestStatusDtm";
		internal const string LatestStatusLowerBoundDtm = "LatestStatusLowerBoundDtm";
		internal const string LatestSynchronizedDBVersion = "LatestSynchronizedDBVersion";
		internal const string Length = "Length";
		internal const string Level = "Level";
		/// <summary>
		/// Line1 and Line2 each carry the same five suffixes: AngleEdgeTypeID, BeginX, BeginY, EndX
		/// and EndY. The earlier IntersectionX and IntersectionY have no Line prefix.
		/// </summary>
		internal const string Line1AngleEdgeTypeID = "Line1AngleEdgeTypeID";
		internal const string Line1BeginX = "Line1BeginX";
		internal const string Line1BeginY = "Line1BeginY";
		internal const string Line1EndX = "Line1EndX";
		internal const string Line1EndY = "Line1EndY";
		internal const string Line2AngleEdgeTypeID = "Line2AngleEdgeTypeID";
		internal const string Line2BeginX = "Line2BeginX";
		internal const string Line2BeginY = "Line2BeginY";
		internal const string Line2EndX = "Line2EndX";
		internal const string Line2EndY = "Line2EndY";
		/// <summary>
		/// Location members here mix plain attributes (Ct, Description, HashList, ItemID, Name,
		/// Nbr) with full Definition, ID, Label and Name sets for LocationRole and LocationType.
		/// LocationNbr also reappears under Sample, Site and Stage prefixes and as FromLocationNbr
		/// and ToLocationNbr.
		/// </summary>
		internal const string LocationCt = "LocationCt";
		internal const string LocationDescription = "LocationDescription";
		internal const string LocationHashList = "LocationHashList";
		internal const string LocationItemID = "LocationItemID";
		internal const string LocationName = "LocationName";
		internal const string LocationNbr = "LocationNbr";
		internal const string LocationRole = "LocationRole";
		internal const string LocationRoleDefinition = "LocationRoleDefinition";
		internal const string LocationRoleID = "LocationRoleID";
		internal const string LocationRoleLabel = "LocationRoleLabel";
		internal const string LocationRoleName = "LocationRoleName";
		internal const string LocationType = "LocationType";
		internal const string LocationTypeDefinition = "LocationTypeDefinition";
		internal const string LocationTypeID = "LocationTypeID";
		internal const string LocationTypeLabel = "LocationTypeLabel";
		internal const string LocationTypeName = "LocationTypeName";
		internal const string LoginName = "LoginName";
		internal const string LotID = "LotID";
		internal const string MACAddress = "MACAddress";
		internal const string Manufacturer = "Manufacturer";
		internal const string MatchAllTags = "MatchAllTags";
		/// <summary>
		/// Nine members begin with Max and eight with Min, since MaxDbid has no Min partner. Dbid
		/// here is written in mixed case, unlike the upper-case DBID used elsewhere.
		/// </summary>
		internal const string MaxCol = "MaxCol";
		internal const string MaxDbid = "MaxDbid";
		internal const string MaxDetectionDtm = "MaxDetectionDtm";
		internal const string MaxDtm = "MaxDtm";
		internal const string MaxID = "MaxID";
		internal const string MaxIndexNbr = "MaxIndexNbr";
		internal const string MaxRow = "MaxRow";
		internal const string MaxX = "MaxX";
		internal const string MaxY = "MaxY";
		/// <summary>
		/// Md5Checksum and Sha1Checksum carry a digit inside the name and capitalise only the first
		/// letter of the algorithm part. The values keep exactly that casing, as do CustomChecksum,
		/// PrivateChecksum and PasswordChecksum.
		/// </summary>
		internal const string Md5Checksum = "Md5Checksum";
		internal const string MessageID = "MessageID";
		internal const string MessageText = "MessageText";
		internal const string MetadataID = "MetadataID";
		/// <summary>
		/// Eight consecutive members begin with MetrologySession. Their suffixes echo the
		/// ActivityExec family, HierarchyID, ID, Status and StatusID, but each combined name is its
		/// own string.
		/// </summary>
		internal const string MetrologySessionActivityExecHierarchyID = "MetrologySessionActivityExecHierarchyID";
		internal const string MetrologySessionActivityExecID = "MetrologySessionActivityExecID";
		internal const string MetrologySessionActivityExecStatus = "MetrologySessionActivityExecStatus";
		internal const string MetrologySessionActivityExecStatusID = "MetrologySessionActivityExecStatusID";
		internal const string MetrologySessionIsVisible = "MetrologySessionIsVisible";
		internal const string MetrologySessionNodeName = "MetrologySessionNodeName";
		internal const string MetrologySessionStartedDtm = "MetrologySessionStartedDtm";
		internal const string MetrologySessionStatusDtm = "MetrologySessionStatusDtm";
		internal const string MetrologyType = "MetrologyType";
		internal const string MetrologyTypeID = "MetrologyTypeID";
		internal const string MinCol = "MinCol";
		internal const string MinDetectionDtm = "MinDetectionDtm";
		internal const string MinDtm = "MinDtm";
		internal const string MinID = "MinID";
		internal const string MinIndexNbr = "MinIndexNbr";
		internal const string MinRow = "MinRow";
		internal const string MinX = "MinX";
		internal const string MinY = "MinY";
		/// <summary>
		/// ModuleActivity and the later UseCaseActivity carry the same five suffixes: ID,
		/// VersionID, VersionName, VersionNbr and VersionProperties. Code handling one group can be
		/// mirrored for the other by swapping the prefix.
		/// </summary>
		internal const string ModuleActivityID = "ModuleActivityID";
		internal const string ModuleActivityVersionID = "ModuleActivityVersionID";
		internal const string ModuleActivityVersionName = "ModuleActivityVersionName";
		internal const string ModuleActivityVersionNbr = "ModuleActivityVersionNbr";
		internal const string ModuleActivityVersionProperties = "ModuleActivityVersionProperties";
		internal const string MovingAvgCt = "MovingAvgCt";
		internal const string MovingAvgDays = "MovingAvgDays";
		internal const string MovingAvgStdDevCriticalRatio = "MovingAvgStdDevCriticalRatio";
		internal const string MultiPassCt = "MultiPassCt";
		internal const string NetworkName = "NetworkName";
		internal const string NextAttemptDtm = "NextAttemptDtm";
		internal const string NodeLabel = "NodeLabel";
		internal const string NodeName = "NodeName";
		internal const string NodePath = "NodePath";
		internal const string Number = "Number";
		internal const string ObservedDtm = "ObservedDtm";
		internal const string ObservedItemID = "ObservedItemID";
		internal const string ObservedWhilePlaced = "ObservedWhilePlaced";
		internal const string OffsetX = "OffsetX";
		internal const string OffsetY = "OffsetY";
		internal const string OperatorDefinition = "OperatorDefinition";
		internal const string OperatorID = "OperatorID";
		internal const string OperatorLabel = "OperatorLabel";
		internal const string OperatorName = "OperatorName";
		internal const string OrientationTypeDefinition = "OrientationTypeDefinition";
		internal const string OrientationTypeID = "OrientationTypeID";
		internal const string OrientationTypeLabel = "OrientationTypeLabel";
		internal const string OrientationTypeName = "OrientationTypeName";
		internal const string OriginalDBID = "OriginalDBID";
		internal const string OriginalFileID = "OriginalFileID";
		internal const string OtherLabel = "OtherLabel";
		internal const string OuterDiameter = "OuterDiameter";
		internal const string Overlap = "Overlap";
		internal const string OwnerAgentID = "OwnerAgentID";
		/// <summary>
		/// From ParameterCategoryDefinition through ParameterTypeName, 32 consecutive members begin
		/// with Parameter. They include full Definition, ID, Label and Name sets for Category,
		/// Class, ConfigurationScope, Role and Type, with Class, ConfigurationScope, Role and Type
		/// also present bare.
		/// </summary>
		internal const string ParameterCategoryDefinition = "ParameterCategoryDefinition";
		internal const string ParameterCategoryID = "ParameterCategoryID";
		internal const string ParameterCategoryLabel = "ParameterCategoryLabel";
		internal const string ParameterCategoryName = "ParameterCategoryName";
		internal const string ParameterClass = "ParameterClass";
		internal const string ParameterClassDefinition = "ParameterClassDefinition";
		internal const string ParameterClassID = "ParameterClassID";
		internal const string ParameterClassLabel = "ParameterClassLabel";
		internal const string ParameterClassName = "ParameterClassName";
		internal const string ParameterConfigurationScope = "ParameterConfigurationScope";
		internal const string ParameterConfigurationScopeDefinition = "ParameterConfigurationScopeDefinition";
		internal const string ParameterConfigurationScopeID = "ParameterConfigurationScopeID";
		internal const string ParameterConfigurationScopeLabel = "ParameterConfigurationScopeLabel";
		internal const string ParameterConfigurationScopeName = "ParameterConfigurationScopeName";
		internal const string ParameterDefinition = "ParameterDefinition";
		internal const string ParameterDotNetType = "ParameterDotNetType";
		internal const string ParameterID = "ParameterID";
		internal const string ParameterLabel = "ParameterLabel";
		internal const string ParameterName = "ParameterName";
		internal const string ParameterNbr = "ParameterNbr";
		internal const string ParameterRole = "ParameterRole";
		internal const string ParameterRoleDefinition = "ParameterRoleDefinition";
		internal const string ParameterRoleID = "ParameterRoleID";
		internal const string ParameterRoleLabel = "ParameterRoleLabel";
		internal const string ParameterRoleName = "ParameterRoleName";
		internal const string ParameterSqlName = "ParameterSqlName";
		internal const string ParameterSqlType = "ParameterSqlType";
		internal const string ParameterType = "ParameterType";
		internal const string ParameterTypeDefinition = "ParameterTypeDefinition";
		internal const string ParameterTypeID = "ParameterTypeID";
		internal const string ParameterTypeLabel = "ParameterTypeLabel";
		internal const string ParameterTypeName = "ParameterTypeName";
		/// <summary>
		/// ParentActivityExecID, ParentGuid, ParentID and ParentSessionID group under Parent.
		/// FirstParentActivityExecID holds the same text after a prefix but sorts under F, because
		/// placement follows the first letter, not a shared stem.
		/// </summary>
		internal const string ParentActivityExecID = "ParentActivityExecID";
		internal const string ParentGuid = "ParentGuid";
		internal const string ParentID = "ParentID";
		internal const string ParentSessionID = "ParentSessionID";
		internal const string PassCt = "PassCt";
		internal const string PasswordChecksum = "PasswordChecksum";
		internal const string Path = "Path";
		internal const string PathDelimiter = "PathDelimiter";
		internal const string PathID = "PathID";
		internal const string PatternTime = "PatternTime";
		internal const string PatternTypeDefinition = "PatternTypeDefinition";
		internal const string PatternTypeID = "PatternTypeID";
		internal const string PatternTypeLabel = "PatternTypeLabel";
		internal const string PatternTypeName = "PatternTypeName";
		internal const string PermissionTypeDefinition = "PermissionTypeDefinition";
		internal const string PermissionTypeID = "PermissionTypeID";
		internal const string PermissionTypeLabel = "PermissionTypeLabel";
		internal const string PermissionTypeName = "PermissionTypeName";
		internal const string PitchX = "PitchX";
		internal const string PitchY = "PitchY";
		internal const string PkList = "PkList";
		internal const string PolygonXml = "PolygonXml";
		internal const string PrivateChecksum = "PrivateChecksum";
		/// <summary>
		/// ProcessorID falls between ProcessJobID and the ProcessRole set because o precedes R when
		/// case is ignored. ProcessRoleIDList and RootProcessRoleID are separate members built on
		/// ProcessRoleID.
		/// </summary>
		internal const string ProcessJobID = "ProcessJobID";
		internal const string ProcessorID = "ProcessorID";
		internal const string ProcessRole = "ProcessRole";
		internal const string ProcessRoleDefinition = "ProcessRoleDefinition";
		internal const string ProcessRoleID = "ProcessRoleID";
		internal const string ProcessRoleIDList = "ProcessRoleIDList";
		internal const string ProcessRoleLabel = "ProcessRoleLabel";
		internal const string ProcessRoleName = "ProcessRoleName";
		internal const string ProcessSiteListID = "ProcessSiteListID";
		internal const string Product = "Product";
		/// <summary>
		/// Properties is plural and sits apart from the singular Property* names that follow.
		/// DisplayProperties, InputProperties, ResultProperties and the ModuleActivity and
		/// UseCaseActivity VersionProperties members are distinct strings ending in the same word.
		/// </summary>
		internal const string Properties = "Properties";
		internal const string PropertyClass = "PropertyClass";
		internal const string PropertyCt = "PropertyCt";
		internal const string PropertyLabel = "PropertyLabel";
		internal const string PropertyName = "PropertyName";
		internal const string PropertySetID = "PropertySetID";
		internal const string PropertyType = "PropertyType";
		internal const string PropertyTypeDisplayName = "PropertyTypeDisplayName";
		internal const string PropertyTypeDisplayUnits = "PropertyTypeDisplayUnits";
		internal const string PropertyTypeName = "PropertyTypeName";
		internal const string PropertyTypeStorageUnits = "PropertyTypeStorageUnits";
		/// <summary>
		/// ProtocolPath and ProtocolType have Thumbnail-prefixed twins further down. ProtocolType
		/// also heads a Definition, ID, Label and Name set.
		/// </summary>
		internal const string ProtocolPath = "ProtocolPath";
		internal const string ProtocolType = "ProtocolType";
		internal const string ProtocolTypeDefinition = "ProtocolTypeDefinition";
		internal const string ProtocolTypeID = "ProtocolTypeID";
		internal const string ProtocolTypeLabel = "ProtocolTypeLabel";
		internal const string ProtocolTypeName = "ProtocolTypeName";
		internal const string PurgedRecordCt = "PurgedRecordCt";
		internal const string PurgeLogID = "PurgeLogID";
		internal const string PurgeProcedure = "PurgeProcedure";
		internal const string PurgeSubjectAreaID = "PurgeSubjectAreaID";
		internal const string QueryCategoryDefinition = "QueryCategoryDefinition";
		internal const string QueryCategoryID = "QueryCategoryID";
		internal const string QueryCategoryLabel = "QueryCategoryLabel";
		internal const string QueryCategoryName = "QueryCategoryName";
		internal const string QueryDefinition = "QueryDefinition";
		internal const string QueryEnumID = "QueryEnumID";
		internal const string QueryGuid = "QueryGuid";
		internal const string QueryID = "QueryID";
		internal const string QueryName = "QueryName";
		/// <summary>
		/// Recipe members extend the ActivityExec stem, such as RecipeActivityExecID and
		/// RecipeActivityExecIDList. RecipeCt and RecipeCtFailed follow the Ct-then-Failed order
		/// also used by SiteCtFailed.
		/// </summary>
		internal const string RecipeActivityExecID = "RecipeActivityExecID";
		internal const string RecipeActivityExecIDList = "RecipeActivityExecIDList";
		internal const string RecipeActivityExecStartedDtm = "RecipeActivityExecStartedDtm";
		internal const string RecipeActivityExecStatus = "RecipeActivityExecStatus";
		internal const string RecipeActivityExecStatusDtm = "RecipeActivityExecStatusDtm";
		internal const string RecipeActivityExecStatusID = "RecipeActivityExecStatusID";
		internal const string RecipeCt = "RecipeCt";
		internal const string RecipeCtFailed = "RecipeCtFailed";
		internal const string RecipeGuid = "RecipeGuid";
		internal const string RecipeName = "RecipeName";
		internal const string RecursionDepth = "RecursionDepth";
		internal const string RefreshTime = "RefreshTime";
		internal const string RelativePath = "RelativePath";
		internal const string ReplacedDtm = "ReplacedDtm";
		internal const string ReportingRoleID = "ReportingRoleID";
		internal const string RequestedBeamCurrent = "RequestedBeamCurrent";
		internal const string ResultCt = "ResultCt";
		internal const string ResultOfActivityCt = "ResultOfActivityCt";
		internal const string ResultProperties = "ResultProperties";
		internal const string ResumeCt = "ResumeCt";
		internal const string RetainDays = "RetainDays";
		internal const string RetentionPolicyID = "RetentionPolicyID";
		internal const string RetractedDtm = "RetractedDtm";
		internal const string RFID = "RFID";
		internal const string RoleID = "RoleID";
		internal const string RoleName = "RoleName";
		/// <summary>
		/// Fourteen consecutive members begin with Root, most of them RootActivityExec followed by
		/// a suffix such as LotID, TrackingID or WaferID. Each of these matches a bare member
		/// elsewhere in the list, but the prefixed and bare values differ.
		/// </summary>
		internal const string RootActivityExecHierarchyID = "RootActivityExecHierarchyID";
		internal const string RootActivityExecID = "RootActivityExecID";
		internal const string RootActivityExecLotID = "RootActivityExecLotID";
		internal const string RootActivityExecNodeName = "RootActivityExecNodeName";
		internal const string RootActivityExecStartedDtm = "RootActivityExecStartedDtm";
		internal const string RootActivityExecStatusDtm = "RootActivityExecStatusDtm";
		internal const string RootActivityExecTrackingID = "RootActivityExecTrackingID";
		internal const string RootActivityExecWaferID = "RootActivityExecWaferID";
		internal const string RootActivityNodeName = "RootActivityNodeName";
		internal const string RootActivityTypeID = "RootActivityTypeID";
		internal const string RootActivityVersionID = "RootActivityVersionID";
		internal const string RootDBID = "RootDBID";
		internal const string RootItemID = "RootItemID";
		internal const string RootProcessRoleID = "RootProcessRoleID";
		internal const string Rotation = "Rotation";
		internal const string Row = "Row";
		/// <summary>
		/// RowGuid, RowInsDtm and RowUpdDtm use the Row prefix. RowInsDtm also appears inside
		/// AElementRowInsDtm and BElementRowInsDtm, which are separate values.
		/// </summary>
		internal const string RowGuid = "RowGuid";
		internal const string RowInsDtm = "RowInsDtm";
		internal const string RowUpdDtm = "RowUpdDtm";
		/// <summary>
		/// SampleID, SampleIDHash and SampleIDHashList build on one another by appending text, so
		/// each is a prefix of the next. An exact comparison still tells them apart.
		/// </summary>
		internal const string SampleCreatedCt = "SampleCreatedCt";
		internal const string SampleID = "SampleID";
		internal const string SampleIDHash = "SampleIDHash";
		internal const string SampleIDHashList = "SampleIDHashList";
		internal const string SampleLocationName = "SampleLocationName";
		/// <summary>
		/// Sample, Site and Stage each carry the same eleven location suffixes: Name, Nbr, OffsetX,
		/// OffsetY, Rotation, TiltAlpha, TiltBeta, TypeID, X, Y and Z. Bare OffsetX, Rotation,
		/// TiltAlpha, TiltBeta, X, Y and Z also exist as separate values.
		/// </summary>
		internal const string SampleLocationNbr = "SampleLocationNbr";
		internal const string SampleLocationOffsetX = "SampleLocationOffsetX";
		internal const string SampleLocationOffsetY = "SampleLocationOffsetY";
		internal const string SampleLocationRotation = "SampleLocationRotation";
		internal const string SampleLocationTiltAlpha = "SampleLocationTiltAlpha";
		internal const string SampleLocationTiltBeta = "SampleLocationTiltBeta";
		internal const string SampleLocationTypeID = "SampleLocationTypeID";
		internal const string SampleLocationX = "SampleLocationX";
		internal const string SampleLocationY = "SampleLocationY";
		internal const string SampleLocationZ = "SampleLocationZ";
		internal const string SampleMapID = "SampleMapID";
		internal const string SampleProcessCt = "SampleProcessCt";
		internal const string Scale = "Scale";
		internal const string ScanDirection = "ScanDirection";
		internal const string ScanMethod = "ScanMethod";
		internal const string ScanRatio = "ScanRatio";
		/// <summary>
		/// Schema and TableSchema are separate members, six and eleven characters long.
		/// </summary>
		internal const string Schema = "Schema";
		internal const string ScopeName = "ScopeName";
		internal const string Score = "Score";
		internal const string ScoreThreshold = "ScoreThreshold";
		internal const string Seconds = "Seconds";
		/// <summary>
		/// SecurableID stands apart from the Definition, ID, Label and Name set of SecurableType
		/// that follows, so SecurableID and SecurableTypeID are different strings.
		/// </summary>
		internal const string SecurableID = "SecurableID";
		internal const string SecurableTypeDefinition = "SecurableTypeDefinition";
		internal const string SecurableTypeID = "SecurableTypeID";
		internal const string SecurableTypeLabel = "SecurableTypeLabel";
		internal const string SecurableTypeName = "SecurableTypeName";
		internal const string SecurityContextID = "SecurityContextID";
		internal const string SelectedTags = "SelectedTags";
		internal const string SerialNumber = "SerialNumber";
		/// <summary>
		/// Seven consecutive members begin with Session. Several have bare counterparts (RoleName,
		/// SoftwareType, UserName) or partial ones (AssemblyName, AssemblyVersion, DSALVersion),
		/// and each prefixed form is a distinct value.
		/// </summary>
		internal const string SessionAssemblyName = "SessionAssemblyName";
		internal const string SessionAssemblyVersion = "SessionAssemblyVersion";
		internal const string SessionDSALVersion = "SessionDSALVersion";
		internal const string SessionID = "SessionID";
		internal const string SessionRoleName = "SessionRoleName";
		internal const string SessionSoftwareType = "SessionSoftwareType";
		internal const string SessionUserName = "SessionUserName";
		internal const string SettingScopeDefinition = "SettingScopeDefinition";
		internal const string SettingScopeID = "SettingScopeID";
		internal const string SettingScopeLabel = "SettingScopeLabel";
		internal const string SettingScopeName = "SettingScopeName";
		internal const string SettingTypeID = "SettingTypeID";
		internal const string SettingTypeName = "SettingTypeName";
		internal const string SettingValueID = "SettingValueID";
		internal const string SeverityDefinition = "SeverityDefinition";
		internal const string SeverityID = "SeverityID";
		internal const string SeverityLabel = "SeverityLabel";
		internal const string SeverityName = "SeverityName";
		internal const string Sha1Checksum = "Sha1Checksum";
		/// <summary>
		/// Site members mix ActivityExec-based names, counts (SiteCt, SiteCtFailed), identifiers
		/// (SiteGuid, SiteListID, SiteListName), the eleven location suffixes and a SiteRole
		/// Definition, ID, Label and Name set.
		/// </summary>
		internal const string SiteActivityExecID = "SiteActivityExecID";
		internal const string SiteActivityExecNodeName = "SiteActivityExecNodeName";
		internal const string SiteActivityExecStatusDtm = "SiteActivityExecStatusDtm";
		internal const string SiteCt = "SiteCt";
		internal const string SiteCtFailed = "SiteCtFailed";
		internal const string SiteGuid = "SiteGuid";
		internal const string SiteListID = "SiteListID";
		internal const string SiteListName = "SiteListName";
		internal const string SiteLocationName = "SiteLocationName";
		internal const string SiteLocationNbr = "SiteLocationNbr";
		internal const string SiteLocationOffsetX = "SiteLocationOffsetX";
		internal const string SiteLocationOffsetY = "SiteLocationOffsetY";
		internal const string SiteLocationRotation = "SiteLocationRotation";
		internal const string SiteLocationTiltAlpha = "SiteLocationTiltAlpha";
		internal const string SiteLocationTiltBeta = "SiteLocationTiltBeta";
		internal const string SiteLocationTypeID = "SiteLocationTypeID";
		internal const string SiteLocationX = "SiteLocationX";
		internal const string SiteLocationY = "SiteLocationY";
		internal const string SiteLocationZ = "SiteLocationZ";
		internal const string SiteRoleDefinition = "SiteRoleDefinition";
		internal const string SiteRoleID = "SiteRoleID";
		internal const string SiteRoleLabel = "SiteRoleLabel";
		internal const string SiteRoleName = "SiteRoleName";
		/// <summary>
		/// SizeX, SizeY and SizeZ run to three axes, whereas PitchX, PitchY, OffsetX and OffsetY
		/// stop at two. Only the names shown exist, so a SizeZ-style companion cannot be assumed
		/// for the two-axis groups.
		/// </summary>
		internal const string SizeX = "SizeX";
		internal const string SizeY = "SizeY";
		internal const string SizeZ = "SizeZ";
		internal const string SkipPurgePhysicalFile = "SkipPurgePhysicalFile";
		internal const string SlotMapXml = "SlotMapXml";
		/// <summary>
		/// Software members include SoftwareInstanceID, SoftwareInstanceName,
		/// SoftwareInstanceVersion, SoftwareName, SoftwareVersion and a SoftwareType set.
		/// ExternalAgentSoftwareType and SessionSoftwareType reuse SoftwareType under other
		/// prefixes and sort elsewhere.
		/// </summary>
		internal const string SoftwareInstanceID = "SoftwareInstanceID";
		internal const string SoftwareInstanceName = "SoftwareInstanceName";
		internal const string SoftwareInstanceVersion = "SoftwareInstanceVersion";
		internal const string SoftwareName = "SoftwareName";
		internal const string SoftwareType = "SoftwareType";
		internal const string SoftwareTypeDefinition = "SoftwareTypeDefinition";
		internal const string SoftwareTypeID = "SoftwareTypeID";
		internal const string SoftwareTypeLabel = "SoftwareTypeLabel";
		internal const string SoftwareTypeName = "SoftwareTypeName";
		internal const string SoftwareVersion = "SoftwareVersion";
		internal const string SortOrder = "SortOrder";
		internal const string Source = "Source";
		/// <summary>
		/// SourceDBEngineTypeID pairs with the later TargetDBEngineTypeID, and SourceItemGuid and
		/// SourceItemID mirror ItemGuid and ItemID. Each is a separate value from its unprefixed
		/// relative.
		/// </summary>
		internal const string SourceActivityExecGuid = "SourceActivityExecGuid";
		internal const string SourceActivityExecID = "SourceActivityExecID";
		internal const string SourceDBEngineTypeID = "SourceDBEngineTypeID";
		internal const string SourceFilepath = "SourceFilepath";
		internal const string SourceItemGuid = "SourceItemGuid";
		internal const string SourceItemID = "SourceItemID";
		internal const string SourceRootActivityName = "SourceRootActivityName";
		/// <summary>
		/// Thirteen consecutive members begin with Sql, along with ParameterSqlName,
		/// ParameterSqlType and IsSqlQuoted elsewhere. Their values are only the names themselves,
		/// such as "SqlWhereClause", not any SQL text.
		/// </summary>
		internal const string SqlAdditionalJoin = "SqlAdditionalJoin";
		internal const string SqlAfterMerge = "SqlAfterMerge";
		internal const string SqlBeforeMerge = "SqlBeforeMerge";
		internal const string SqlColumnSelect = "SqlColumnSelect";
		internal const string SqlDatatype = "SqlDatatype";
		internal const string SqlMergeJoinPredicate = "SqlMergeJoinPredicate";
		internal const string SqlName = "SqlName";
		internal const string SqlNameOverride = "SqlNameOverride";
		internal const string SqlOutputClause = "SqlOutputClause";
		internal const string SqlPredicate = "SqlPredicate";
		internal const string SqlQuery = "SqlQuery";
		internal const string SqlSyncCommand = "SqlSyncCommand";
		internal const string SqlWhereClause = "SqlWhereClause";
		internal const string StageLocationName = "StageLocationName";
		internal const string StageLocationNbr = "StageLocationNbr";
		internal const string StageLocationOffsetX = "StageLocationOffsetX";
		internal const string StageLocationOffsetY = "StageLocationOffsetY";
		internal const string StageLocationRotation = "StageLocationRotation";
		internal const string StageLocationTiltAlpha = "StageLocationTiltAlpha";
		internal const string StageLocationTiltBeta = "StageLocationTiltBeta";
		internal const string StageLocationTypeID = "StageLocationTypeID";
		internal const string StageLocationX = "StageLocationX";
		internal const string StageLocationY = "StageLocationY";
		internal const string StageLocationZ = "StageLocationZ";
		internal const string StageMoveTypeDefinition = "StageMoveTypeDefinition";
		internal const string StageMoveTypeID = "StageMoveTypeID";
		internal const string StageMoveTypeLabel = "StageMoveTypeLabel";
		internal const string StageMoveTypeName = "StageMoveTypeName";
		/// <summary>
		/// StartDtm and StartedDtm differ by two letters and are separate values. StartedDtm also
		/// appears inside MetrologySessionStartedDtm, RecipeActivityExecStartedDtm and
		/// RootActivityExecStartedDtm.
		/// </summary>
		internal const string StartDtm = "StartDtm";
		internal const string StartedDtm = "StartedDtm";
		internal const string StartLocationID = "StartLocationID";
		/// <summary>
		/// Status heads eight consecutive members. StatusUpdatedDatetime ends in Datetime, unlike
		/// the Dtm ending on StatusDtm.
		/// </summary>
		internal const string Status = "Status";
		internal const string StatusDtm = "StatusDtm";
		internal const string StatusID = "StatusID";
		internal const string StatusIsTerminal = "StatusIsTerminal";
		internal const string StatusLabel = "StatusLabel";
		internal const string StatusMessage = "StatusMessage";
		internal const string StatusNbr = "StatusNbr";
		internal const string StatusUpdatedDatetime = "StatusUpdatedDatetime";
		internal const string Step = "Step";
		internal const string StorageUnits = "StorageUnits";
		internal const string StrideRowCt = "StrideRowCt";
		internal const string StructureType = "StructureType";
		internal const string StructureTypeID = "StructureTypeID";
		internal const string StructureTypeRoleDefinition = "StructureTypeRoleDefinition";
		internal const string StructureTypeRoleID = "StructureTypeRoleID";
		internal const string StructureTypeRoleLabel = "StructureTypeRoleLabel";
		internal const string StructureTypeRoleName = "StructureTypeRoleName";
		internal const string SubjectArea = "SubjectArea";
		internal const string SubModuleName = "SubModuleName";
		internal const string SubsystemCt = "SubsystemCt";
		internal const string SubsystemID = "SubsystemID";
		internal const string Success = "Success";
		internal const string SupportComputerID = "SupportComputerID";
		internal const string SupportComputerName = "SupportComputerName";
		internal const string SysConfigScopeID = "SysConfigScopeID";
		internal const string SystemMessageText = "SystemMessageText";
		/// <summary>
		/// TableDb writes Db in mixed case, while TableID, TableName, TableSchema and
		/// TableStatusMessage use their own casing. Each value follows its identifier exactly.
		/// </summary>
		internal const string TableDb = "TableDb";
		internal const string TableID = "TableID";
		internal const string TableName = "TableName";
		internal const string TableSchema = "TableSchema";
		internal const string TableStatusMessage = "TableStatusMessage";
		internal const string TagCt = "TagCt";
		internal const string TagID = "TagID";
		internal const string TagPipeList = "TagPipeList";
		internal const string Target = "Target";
		internal const string TargetDBEngineTypeID = "TargetDBEngineTypeID";
		internal const string TemLinkLabel = "TemLinkLabel";
		/// <summary>
		/// Eleven consecutive members begin with Thumbnail, and every one has an unprefixed
		/// counterpart elsewhere: BaseFilename, DBID, Extension, FileID, Filename, Filepath,
		/// FileTypeID, Path, ProtocolPath, ProtocolType and RelativePath. Only
		/// ThumbnailBaseFileName differs from its counterpart in casing.
		/// </summary>
		internal const string ThumbnailBaseFileName = "ThumbnailBaseFileName";
		internal const string ThumbnailDBID = "ThumbnailDBID";
		internal const string ThumbnailExtension = "ThumbnailExtension";
		internal const string ThumbnailFileID = "ThumbnailFileID";
		internal const string ThumbnailFilename = "ThumbnailFilename";
		internal const string ThumbnailFilepath = "ThumbnailFilepath";
		internal const string ThumbnailFileTypeID = "ThumbnailFileTypeID";
		internal const string ThumbnailPath = "ThumbnailPath";
		internal const string ThumbnailProtocolPath = "ThumbnailProtocolPath";
		internal const string ThumbnailProtocolType = "ThumbnailProtocolType";
		internal const string ThumbnailRelativePath = "ThumbnailRelativePath";
		/// <summary>
		/// Tilt stands alone next to TiltAlpha and TiltBeta. The three are distinct values, and
		/// only the Alpha and Beta forms reappear under the Sample, Site and Stage prefixes.
		/// </summary>
		internal const string Tilt = "Tilt";
		internal const string TiltAlpha = "TiltAlpha";
		internal const string TiltBeta = "TiltBeta";
		internal const string ToItemID = "ToItemID";
		internal const string ToLocationNbr = "ToLocationNbr";
		internal const string ToolType = "ToolType";
		/// <summary>
		/// TopLeftX and TopLeftY sort after ToolType and before TopN because the comparison ignores
		/// case letter by letter.
		/// </summary>
		internal const string TopLeftX = "TopLeftX";
		internal const string TopLeftY = "TopLeftY";
		internal const string TopN = "TopN";
		internal const string TotalCt = "TotalCt";
		internal const string TrackingID = "TrackingID";
		internal const string TypeDisplayName = "TypeDisplayName";
		internal const string TypeName = "TypeName";
		internal const string UniqueName = "UniqueName";
		internal const string UniquePerType = "UniquePerType";
		/// <summary>
		/// UpdatedBy sorts between UpdAgentTypeID and UpdCache because case is ignored and a comes
		/// after A but before C. UpdConfigDtm and UpdConfigID also appear inside the EventType and
		/// EventPropertyType names.
		/// </summary>
		internal const string UpdAgentType = "UpdAgentType";
		internal const string UpdAgentTypeID = "UpdAgentTypeID";
		internal const string UpdatedBy = "UpdatedBy";
		internal const string UpdCache = "UpdCache";
		internal const string UpdConfigDtm = "UpdConfigDtm";
		internal const string UpdConfigID = "UpdConfigID";
		internal const string UpdSessionID = "UpdSessionID";
		internal const string UseCaseActivityID = "UseCaseActivityID";
		internal const string UseCaseActivityVersionID = "UseCaseActivityVersionID";
		internal const string UseCaseActivityVersionName = "UseCaseActivityVersionName";
		internal const string UseCaseActivityVersionNbr = "UseCaseActivityVersionNbr";
		internal const string UseCaseActivityVersionProperties = "UseCaseActivityVersionProperties";
		internal const string UsedDriftCorrection = "UsedDriftCorrection";
		/// <summary>
		/// User heads six consecutive members, User through UserName. SessionUserName,
		/// UserFirstName and UserLastName are separate values from the bare UserName, FirstName and
		/// LastName.
		/// </summary>
		internal const string User = "User";
		internal const string UserDescription = "UserDescription";
		internal const string UserFirstName = "UserFirstName";
		internal const string UserID = "UserID";
		internal const string UserLastName = "UserLastName";
		internal const string UserName = "UserName";
		internal const string ValidationMessage = "ValidationMessage";
		internal const string ValidDuration = "ValidDuration";
		/// <summary>
		/// Value is followed by ten members that append a suffix to it. ValueAsString and
		/// ValueString differ only by the inserted As and are separate strings, 13 and 11
		/// characters long.
		/// </summary>
		internal const string Value = "Value";
		internal const string ValueAsString = "ValueAsString";
		internal const string ValueBool = "ValueBool";
		internal const string ValueByteArray = "ValueByteArray";
		internal const string ValueDataSource = "ValueDataSource";
		internal const string ValueDtm = "ValueDtm";
		internal const string ValueFloat = "ValueFloat";
		internal const string ValueInt = "ValueInt";
		internal const string ValueNumeric = "ValueNumeric";
		internal const string ValueString = "ValueString";
		internal const string ValueXml = "ValueXml";
		/// <summary>
		/// Version heads VersionID, VersionIDExpires, VersionIDRequired and VersionNbr. The bare
		/// VersionID is distinct from ActivityVersionID and the ModuleActivity and UseCaseActivity
		/// VersionID members.
		/// </summary>
		internal const string Version = "Version";
		internal const string VersionID = "VersionID";
		internal const string VersionIDExpires = "VersionIDExpires";
		internal const string VersionIDRequired = "VersionIDRequired";
		internal const string VersionNbr = "VersionNbr";
		/// <summary>
		/// WaferID has a root-prefixed twin, RootActivityExecWaferID, as LotID has
		/// RootActivityExecLotID. The bare and prefixed values are not equal.
		/// </summary>
		internal const string WaferID = "WaferID";
		internal const string WarningMax = "WarningMax";
		internal const string WarningMin = "WarningMin";
		internal const string WatermarkPolicyTypeDefinition = "WatermarkPolicyTypeDefinition";
		internal const string WatermarkPolicyTypeID = "WatermarkPolicyTypeID";
		internal const string WatermarkPolicyTypeLabel = "WatermarkPolicyTypeLabel";
		internal const string WatermarkPolicyTypeName = "WatermarkPolicyTypeName";
		internal const string WebClientInstanceID = "WebClientInstanceID";
		internal const string Width = "Width";
		/// <summary>
		/// X, Y and Z close the list as single upper-case letters whose values match their
		/// identifiers, unlike I, whose value is lower case. They are also the trailing letters of
		/// many coordinate names above, which are all separate values.
		/// </summary>
		internal const string X = "X";
		internal const string Y = "Y";
		internal const string Z = "Z";
	}
}
