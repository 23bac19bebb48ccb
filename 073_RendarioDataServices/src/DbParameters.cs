/*
 * Supplies several hundred parameter-name strings as compile-time constants, so that code can name
 * each parameter through a checked identifier rather than a retyped string literal. Each value is
 * an "@" followed by exactly the member's own name, casing included, so the member a caller picks
 * is precisely the text it gets. The struct holds constants only, with no fields, methods or
 * instances, so nothing is created, shared or changed at run time and no call order applies.
 * Entries are listed in alphabetical order that ignores case and puts digits before letters, and
 * new names should be slotted in by the same rule.
 */
namespace Rendario.DataServices
{
    using System;

    /// <summary>
    /// A struct with nothing but const members: consts are implicitly static, so callers write
    /// DbParameters.Name and never need an instance, and a default instance would carry no data at
    /// all. Being internal, these names are reachable only from this assembly and from any assembly
    /// it grants friend access to.
    /// </summary>
    internal struct DbParameters
    {
        /// <summary>
        /// A const value is copied into the compiled code of each place that reads it, so after a
        /// value here changes, every assembly that uses it must be rebuilt to see the new text.
        /// Keep each new value equal to "@" plus its member name so the rule holds for every entry.
        /// </summary>
        internal const string AccelerationVoltage = "@AccelerationVoltage";
		/// <summary>
		/// The ActivityExec names differ only by suffix: Guid, ID, NodeName, StatusID, TypeID and
		/// the plural Executions are separate strings. Picking the wrong one still compiles and
		/// simply yields a different parameter name.
		/// </summary>
		internal const string ActivityExecGuid = "@ActivityExecGuid";
		internal const string ActivityExecID = "@ActivityExecID";
		internal const string ActivityExecNodeName = "@ActivityExecNodeName";
		internal const string ActivityExecStatusID = "@ActivityExecStatusID";
		internal const string ActivityExecTypeID = "@ActivityExecTypeID";
		internal const string ActivityExecutions = "@ActivityExecutions";
		/// <summary>
		/// Many entities come as a Guid and ID pair, here ActivityGuid and ActivityID; switching a
		/// call from one kind of identifier to the other means switching the constant as well,
		/// since the two values never match.
		/// </summary>
		internal const string ActivityGuid = "@ActivityGuid";
		internal const string ActivityID = "@ActivityID";
		internal const string ActivityTypeID = "@ActivityTypeID";
		internal const string ActivityUniqueName = "@ActivityUniqueName";
		/// <summary>
		/// ActivityUniqueNameList sorts after ActivityUniqueName because a name always sorts ahead
		/// of any longer name that begins with it.
		/// </summary>
		internal const string ActivityUniqueNameList = "@ActivityUniqueNameList";
		internal const string ActivityVersionGuid = "@ActivityVersionGuid";
		internal const string ActivityVersionID = "@ActivityVersionID";
		internal const string ActivityVersionNodeID = "@ActivityVersionNodeID";
		internal const string ActivityVersionNodePath = "@ActivityVersionNodePath";
		internal const string AddNewDataOnly = "@AddNewDataOnly";
		/// <summary>
		/// AElementGuid follows AddNewDataOnly because ordering ignores case: comparing "ad" with
		/// "ae", d comes first. The A- and B-prefixed element names are used as they stand.
		/// </summary>
		internal const string AElementGuid = "@AElementGuid";
		internal const string AElementID = "@AElementID";
		internal const string AElementIDs = "@AElementIDs";
		internal const string AgentGuid = "@AgentGuid";
		internal const string AgentID = "@AgentID";
		internal const string AgentPermissions = "@AgentPermissions";
		internal const string AgentRoleName = "@AgentRoleName";
		/// <summary>
		/// AgentsToAddIDTable and AgentsToRemoveIDTable sort before AgentTypeID, since after the
		/// shared "agent" the next letters are s and t, and s comes first.
		/// </summary>
		internal const string AgentsToAddIDTable = "@AgentsToAddIDTable";
		internal const string AgentsToRemoveIDTable = "@AgentsToRemoveIDTable";
		internal const string AgentTypeID = "@AgentTypeID";
		internal const string AgentUserName = "@AgentUserName";
		internal const string AllowsMultiple = "@AllowsMultiple";
		internal const string AllowsMultipleContents = "@AllowsMultipleContents";
		/// <summary>
		/// Angle names form one of several parallel geometry sets: this Angle-prefixed group, the
		/// unprefixed Line1 and Line2 group, and the Intersection names further down. Each set has
		/// its own distinct strings, so callers must use the set whose exact spelling they need.
		/// </summary>
		internal const string Angle = "@Angle";
		internal const string AngleDisplayProperties = "@AngleDisplayProperties";
		internal const string AngleIntersectionX = "@AngleIntersectionX";
		internal const string AngleIntersectionY = "@AngleIntersectionY";
		internal const string AngleLine1AngleEdgeTypeID = "@AngleLine1AngleEdgeTypeID";
		/// <summary>
		/// Line coordinates follow a Begin then End, X then Y pattern, which keeps each set of four
		/// ordered BeginX, BeginY, EndX, EndY under the alphabetical rule.
		/// </summary>
		internal const string AngleLine1BeginX = "@AngleLine1BeginX";
		internal const string AngleLine1BeginY = "@AngleLine1BeginY";
		internal const string AngleLine1EndX = "@AngleLine1EndX";
		internal const string AngleLine1EndY = "@AngleLine1EndY";
		internal const string AngleLine2AngleEdgeTypeID = "@AngleLine2AngleEdgeTypeID";
		internal const string AngleLine2BeginX = "@AngleLine2BeginX";
		internal const string AngleLine2BeginY = "@AngleLine2BeginY";
		internal const string AngleLine2EndX = "@AngleLine2EndX";
		internal const string AngleLine2EndY = "@AngleLine2EndY";
		internal const string AngleValue = "@AngleValue";
		internal const string AngleWedgeTypeID = "@AngleWedgeTypeID";
		internal const string AnnotationDisplayProperties = "@AnnotationDisplayProperties";
		internal const string AnnotationLabel = "@AnnotationLabel";
		internal const string Arguments = "@Arguments";
		internal const string ArialDose = "@ArialDose";
		/// <summary>
		/// AsOfDtm sorts before AssemblyFilepath because, after the shared "as", o precedes s.
		/// </summary>
		internal const string AsOfDtm = "@AsOfDtm";
		internal const string AssemblyFilepath = "@AssemblyFilepath";
		internal const string AssemblyName = "@AssemblyName";
		internal const string AssemblyVersion = "@AssemblyVersion";
		/// <summary>
		/// AssociatedFileDBID, AssociatedFileGuid and AssociatedFileID are three different names.
		/// DBID and ID are not interchangeable here because their value text differs.
		/// </summary>
		internal const string AssociatedFileDBID = "@AssociatedFileDBID";
		internal const string AssociatedFileGuid = "@AssociatedFileGuid";
		internal const string AssociatedFileID = "@AssociatedFileID";
		internal const string AttachToElementID = "@AttachToElementID";
		/// <summary>
		/// BasedOnActivityID precedes BaseFileName since "based" and "basef" differ at d versus f,
		/// even though the first looks longer.
		/// </summary>
		internal const string BasedOnActivityID = "@BasedOnActivityID";
		internal const string BaseFileName = "@BaseFileName";
		internal const string BaseTraceName = "@BaseTraceName";
		internal const string BatchID = "@BatchID";
		internal const string BatchSize = "@BatchSize";
		internal const string BeamCurrent = "@BeamCurrent";
		internal const string BeamTypeID = "@BeamTypeID";
		internal const string BeginX = "@BeginX";
		internal const string BeginY = "@BeginY";
		/// <summary>
		/// BElementDBID writes DBID in capitals, while MaxDbid and RootDbid further down do not.
		/// Each value copies its own member's casing, so the two spellings should not be merged
		/// into one.
		/// </summary>
		internal const string BElementDBID = "@BElementDBID";
		internal const string BElementGuid = "@BElementGuid";
		internal const string BElementID = "@BElementID";
		internal const string BinaryOffsetX = "@BinaryOffsetX";
		internal const string BinaryOffsetY = "@BinaryOffsetY";
		internal const string BrowserName = "@BrowserName";
		internal const string BrowserVersion = "@BrowserVersion";
		/// <summary>
		/// CacheFileID, CacheFilePath and CacheTableRefreshIntervalSeconds all sort ahead of
		/// Cascade, since "cach" comes before "casc".
		/// </summary>
		internal const string CacheFileID = "@CacheFileID";
		internal const string CacheFilePath = "@CacheFilePath";
		internal const string CacheTableRefreshIntervalSeconds = "@CacheTableRefreshIntervalSeconds";
		internal const string Cascade = "@Cascade";
		internal const string CdsRetainDays = "@CdsRetainDays";
		/// <summary>
		/// Col and, further down, Row are the bare grid names, separate from LocationCol and
		/// LocationRow. The bare and prefixed forms are distinct strings.
		/// </summary>
		internal const string Col = "@Col";
		internal const string Comment = "@Comment";
		internal const string CommentGuid = "@CommentGuid";
		internal const string CommentID = "@CommentID";
		internal const string CommercialIDDescription = "@CommercialIDDescription";
		internal const string ComparisonRangeRatio = "@ComparisonRangeRatio";
		internal const string ComputerGuid = "@ComputerGuid";
		/// <summary>
		/// ComputerID sorts before ComputerIPAddress: after "computeri", d precedes p.
		/// </summary>
		internal const string ComputerID = "@ComputerID";
		internal const string ComputerIPAddress = "@ComputerIPAddress";
		internal const string ComputerMACAddress = "@ComputerMACAddress";
		internal const string ComputerName = "@ComputerName";
		internal const string ComputerNetworkName = "@ComputerNetworkName";
		internal const string ComputerProcessorID = "@ComputerProcessorID";
		/// <summary>
		/// Config sorts first, then ConfigSequenceIsUnknown, then ConfigurationName, because s
		/// precedes u. ConfiguredForEventLogging follows, since "configura" precedes "configure".
		/// </summary>
		internal const string Config = "@Config";
		internal const string ConfigSequenceIsUnknown = "@ConfigSequenceIsUnknown";
		internal const string ConfigurationName = "@ConfigurationName";
		internal const string ConfiguredForEventLogging = "@ConfiguredForEventLogging";
		internal const string Confirm = "@Confirm";
		internal const string ConnectionMethodID = "@ConnectionMethodID";
		internal const string ContainedItemTypeID = "@ContainedItemTypeID";
		internal const string ContainerID = "@ContainerID";
		internal const string ContainerItemTypeID = "@ContainerItemTypeID";
		internal const string CoordinateSystemTypeID = "@CoordinateSystemTypeID";
		/// <summary>
		/// Counting names appear both spelled out, as in Count, LoopCount and MaxRetryCount, and
		/// with the Ct suffix, as in DelCt and InsCt. The right choice depends on the exact
		/// spelling required, not on either habit.
		/// </summary>
		internal const string Count = "@Count";
		internal const string CreatedByActivityExecGuid = "@CreatedByActivityExecGuid";
		internal const string CreatedByActivityExecID = "@CreatedByActivityExecID";
		internal const string CreatedDtm = "@CreatedDtm";
		internal const string CsvEncoded = "@CsvEncoded";
		internal const string CsvOutput = "@CsvOutput";
		internal const string CursorName = "@CursorName";
		internal const string CustomChecksum = "@CustomChecksum";
		internal const string CustomerInstrumentID = "@CustomerInstrumentID";
		internal const string CustomPropertyTypeWarning = "@CustomPropertyTypeWarning";
		internal const string CutEdgeCalibrationX = "@CutEdgeCalibrationX";
		internal const string CutEdgeCalibrationY = "@CutEdgeCalibrationY";
		internal const string DataOperationID = "@DataOperationID";
		internal const string DataOperationTypeID = "@DataOperationTypeID";
		internal const string DaysBeforeLatest = "@DaysBeforeLatest";
		internal const string DbFriendlyName = "@DbFriendlyName";
		/// <summary>
		/// The DB and Db spellings interleave here (DbFriendlyName, DBGuid, DBGuidList, DBID,
		/// DBIDList, DbInstance, DbToolType) but stay sorted once case is ignored, in the order
		/// dbf, dbg, dbi, dbin, dbt.
		/// </summary>
		internal const string DBGuid = "@DBGuid";
		internal const string DBGuidList = "@DBGuidList";
		internal const string DBID = "@DBID";
		internal const string DBIDList = "@DBIDList";
		internal const string DbInstance = "@DbInstance";
		internal const string DbToolType = "@DbToolType";
		internal const string DefectClassCode = "@DefectClassCode";
		internal const string Definition = "@Definition";
		internal const string Defocus = "@Defocus";
		/// <summary>
		/// DelCt and DeletedCt, two lines apart, are separate names with separate values, and one
		/// cannot stand in for the other.
		/// </summary>
		internal const string DelCt = "@DelCt";
		internal const string DeleteChildRecords = "@DeleteChildRecords";
		internal const string DeletedCt = "@DeletedCt";
		internal const string DeleteWhenNotInSource = "@DeleteWhenNotInSource";
		internal const string DeletionBatchGuid = "@DeletionBatchGuid";
		internal const string Description = "@Description";
		internal const string DevDetailMsg = "@DevDetailMsg";
		internal const string DiagnosticSettings = "@DiagnosticSettings";
		internal const string DieID = "@DieID";
		internal const string DisableCdsSyncUntilDtm = "@DisableCdsSyncUntilDtm";
		internal const string DisplayProperties = "@DisplayProperties";
		internal const string DriftCorrectionInterval = "@DriftCorrectionInterval";
		internal const string DrillDownLabelType = "@DrillDownLabelType";
		internal const string DrillDownType = "@DrillDownType";
		/// <summary>
		/// DSAgentID, DSALVersion and DsServiceInstance mix capitalisation of the same prefix. The
		/// values keep each member's casing exactly, and sorting places dsag before dsal before
		/// dsse.
		/// </summary>
		internal const string DSAgentID = "@DSAgentID";
		internal const string DSALVersion = "@DSALVersion";
		internal const string DsServiceInstance = "@DsServiceInstance";
		internal const string Duration = "@Duration";
		internal const string DwellTime = "@DwellTime";
		internal const string EdgePairBeginX = "@EdgePairBeginX";
		internal const string EdgePairBeginY = "@EdgePairBeginY";
		internal const string EdgePairEndX = "@EdgePairEndX";
		internal const string EdgePairEndY = "@EdgePairEndY";
		/// <summary>
		/// ElementGroupID precedes ElementGroupIsPublic because d precedes s. ElementGuid comes
		/// after the whole ElementGroup block, since "elementgr" precedes "elementgu".
		/// </summary>
		internal const string ElementGroupElementIDs = "@ElementGroupElementIDs";
		internal const string ElementGroupGuid = "@ElementGroupGuid";
		internal const string ElementGroupID = "@ElementGroupID";
		internal const string ElementGroupIsPublic = "@ElementGroupIsPublic";
		internal const string ElementGroupName = "@ElementGroupName";
		internal const string ElementGuid = "@ElementGuid";
		internal const string ElementID = "@ElementID";
		/// <summary>
		/// ElementIDs and Elements are different plural forms with different values. Elements sorts
		/// after ElementProperties and before ElementTypeID: p, then s, then t.
		/// </summary>
		internal const string ElementIDs = "@ElementIDs";
		internal const string ElementLinkTypeID = "@ElementLinkTypeID";
		internal const string ElementProperties = "@ElementProperties";
		internal const string Elements = "@Elements";
		internal const string ElementTypeID = "@ElementTypeID";
		internal const string EndDtm = "@EndDtm";
		internal const string EndObservedDtm = "@EndObservedDtm";
		internal const string EndX = "@EndX";
		internal const string EndY = "@EndY";
		/// <summary>
		/// The Ct-suffixed names in this area (ErrorCt here, and EventPropertyInsCt, FailedCt,
		/// IgnoredCt further on) are all distinct strings. A new counter needs its own constant and
		/// cannot reuse a neighbour's.
		/// </summary>
		internal const string ErrorCt = "@ErrorCt";
		internal const string ErrorDefinitionIDs = "@ErrorDefinitionIDs";
		internal const string ErrorNbr = "@ErrorNbr";
		internal const string ErrorNotifications = "@ErrorNotifications";
		internal const string EventDtm = "@EventDtm";
		internal const string EventLabelFilter = "@EventLabelFilter";
		/// <summary>
		/// EventPropertiesTable sorts before EventPropertyInsCt, since "propertie" and "propertyi"
		/// differ at i versus y. Events comes after every EventProperty name because p precedes s.
		/// </summary>
		internal const string EventPropertiesTable = "@EventPropertiesTable";
		internal const string EventPropertyInsCt = "@EventPropertyInsCt";
		internal const string EventPropertyLabelFilter = "@EventPropertyLabelFilter";
		internal const string EventPropertyTypeDelCt = "@EventPropertyTypeDelCt";
		internal const string EventPropertyTypeID = "@EventPropertyTypeID";
		internal const string EventPropertyTypeInsCt = "@EventPropertyTypeInsCt";
		internal const string EventPropertyTypeTable = "@EventPropertyTypeTable";
		internal const string EventPropertyTypeUpdCt = "@EventPropertyTypeUpdCt";
		internal const string Events = "@Events";
		internal const string ExceptionDetail = "@ExceptionDetail";
		internal const string ExcludeChildSampleIDs = "@ExcludeChildSampleIDs";
		internal const string ExcludeJobActivities = "@ExcludeJobActivities";
		internal const string ExcludeRecipeActivities = "@ExcludeRecipeActivities";
		internal const string ExcludeSampleImages = "@ExcludeSampleImages";
		internal const string ExcludeSiteActivities = "@ExcludeSiteActivities";
		internal const string Extension = "@Extension";
		internal const string ExternalAgentGuid = "@ExternalAgentGuid";
		internal const string ExternalAgentID = "@ExternalAgentID";
		internal const string Failed = "@Failed";
		internal const string FailedCt = "@FailedCt";
		internal const string FileGuid = "@FileGuid";
		internal const string FileID = "@FileID";
		/// <summary>
		/// FileIDList and FileIDs both exist as separate names. List endings also vary by entity
		/// (DBIDList, ElementIDs, InstrumentIDs, ItemTypeIDList), so each one has to be looked up
		/// rather than guessed from a neighbour.
		/// </summary>
		internal const string FileIDList = "@FileIDList";
		internal const string FileIDs = "@FileIDs";
		/// <summary>
		/// Filename and Filepath are written with a lower-case second word, unlike BaseFileName and
		/// CacheFilePath. The values carry that casing unchanged.
		/// </summary>
		internal const string Filename = "@Filename";
		internal const string FileParameters = "@FileParameters";
		internal const string Filepath = "@Filepath";
		internal const string FilePreviewTypeID = "@FilePreviewTypeID";
		internal const string FileTypeID = "@FileTypeID";
		internal const string FilterAgentID = "@FilterAgentID";
		internal const string FirstName = "@FirstName";
		internal const string ForceSave = "@ForceSave";
		internal const string FriendlyName = "@FriendlyName";
		internal const string FromFileID = "@FromFileID";
		internal const string FromItemGuid = "@FromItemGuid";
		internal const string FromItemID = "@FromItemID";
		internal const string FromLocationNbr = "@FromLocationNbr";
		internal const string GetThumbnail = "@GetThumbnail";
		internal const string GridID = "@GridID";
		internal const string GroupByTool = "@GroupByTool";
		internal const string GroupByWaferLot = "@GroupByWaferLot";
		internal const string HardDelete = "@HardDelete";
		internal const string HasLocations = "@HasLocations";
		internal const string Height = "@Height";
		internal const string HostName = "@HostName";
		/// <summary>
		/// ID is the shortest identifier name and sorts before IdentifyingName and IdentityDriven,
		/// since a name precedes longer names that start with it.
		/// </summary>
		internal const string ID = "@ID";
		internal const string IdentifyingName = "@IdentifyingName";
		internal const string IdentityDriven = "@IdentityDriven";
		internal const string IgnoredCt = "@IgnoredCt";
		internal const string ImageTypes = "@ImageTypes";
		internal const string IncludeDirectAssigned = "@IncludeDirectAssigned";
		internal const string IncludeEnabledSourceToolsOnly = "@IncludeEnabledSourceToolsOnly";
		internal const string IncludeInactive = "@IncludeInactive";
		internal const string IncludeInherited = "@IncludeInherited";
		internal const string IncludeInstrumentAndComputer = "@IncludeInstrumentAndComputer";
		internal const string IncludeMinimalData = "@IncludeMinimalData";
		internal const string IncludeNonActive = "@IncludeNonActive";
		/// <summary>
		/// IncludeSoftDeleted, IsDeleted, HardDelete and the Skip...Delete names are all separate
		/// parameters. Nothing here links them beyond their spelling.
		/// </summary>
		internal const string IncludeSoftDeleted = "@IncludeSoftDeleted";
		internal const string IncludeStatusHistory = "@IncludeStatusHistory";
		internal const string IndexedLocationLabel = "@IndexedLocationLabel";
		internal const string IndexNbr = "@IndexNbr";
		internal const string InnerDiameter = "@InnerDiameter";
		internal const string InputProperties = "@InputProperties";
		internal const string InsCt = "@InsCt";
		internal const string InsertedDtm = "@InsertedDtm";
		internal const string Instrument = "@Instrument";
		internal const string InstrumentClass = "@InstrumentClass";
		internal const string InstrumentClassID = "@InstrumentClassID";
		internal const string InstrumentComputerID = "@InstrumentComputerID";
		internal const string InstrumentEventConfigID = "@InstrumentEventConfigID";
		internal const string InstrumentGuid = "@InstrumentGuid";
		internal const string InstrumentID = "@InstrumentID";
		internal const string InstrumentIDs = "@InstrumentIDs";
		internal const string InstrumentModel = "@InstrumentModel";
		internal const string InstrumentModelID = "@InstrumentModelID";
		internal const string InstrumentRetainDays = "@InstrumentRetainDays";
		/// <summary>
		/// InstrumentTable ends the Instrument group, and IntersectionX follows because "ins"
		/// precedes "int".
		/// </summary>
		internal const string InstrumentTable = "@InstrumentTable";
		internal const string IntersectionX = "@IntersectionX";
		internal const string IntersectionY = "@IntersectionY";
		internal const string InvertTagsFilter = "@InvertTagsFilter";
		internal const string Invisibles = "@Invisibles";
		internal const string IpAddress = "@IpAddress";
		internal const string IsActive = "@IsActive";
		internal const string IsCdsEnabled = "@IsCdsEnabled";
		internal const string IsCdsEnabledOnly = "@IsCdsEnabledOnly";
		internal const string IsDefinedByElementProperties = "@IsDefinedByElementProperties";
		internal const string IsDeleted = "@IsDeleted";
		internal const string IsNew = "@IsNew";
		internal const string IsPurge = "@IsPurge";
		internal const string IsSystem = "@IsSystem";
		internal const string IsUpdated = "@IsUpdated";
		internal const string IsValid = "@IsValid";
		internal const string IsVisible = "@IsVisible";
		/// <summary>
		/// ItemGuid and ItemID pair up like the other Guid and ID names. ItemType and ItemTypeID
		/// are likewise two separate values, with the shorter sorting first.
		/// </summary>
		internal const string ItemGuid = "@ItemGuid";
		internal const string ItemID = "@ItemID";
		internal const string ItemOrientationID = "@ItemOrientationID";
		internal const string ItemStatusID = "@ItemStatusID";
		internal const string ItemType = "@ItemType";
		internal const string ItemTypeID = "@ItemTypeID";
		internal const string ItemTypeIDList = "@ItemTypeIDList";
		internal const string Iterations = "@Iterations";
		internal const string JobGuid = "@JobGuid";
		internal const string JobID = "@JobID";
		internal const string JobName = "@JobName";
		internal const string Label = "@Label";
		internal const string Labels = "@Labels";
		internal const string LabelTypeID = "@LabelTypeID";
		internal const string LabelValue = "@LabelValue";
		internal const string LabelValueStartsWith = "@LabelValueStartsWith";
		internal const string LamellaStatusID = "@LamellaStatusID";
		internal const string LastName = "@LastName";
		internal const string LatestObservedDtm = "@LatestObservedDtm";
		internal const string LatestOnly = "@LatestOnly";
		internal const string LatestSynchronizedDBVersion = "@LatestSynchronizedDBVersion";
		internal const string LatestVersion = "@LatestVersion";
		internal const string LatestVersions = "@LatestVersions";
		internal const string LeaveSessions = "@LeaveSessions";
		internal const string Length = "@Length";
		/// <summary>
		/// The unprefixed Line1 and Line2 sets sort ahead of LineBeginX because digits sort before
		/// letters.
		/// </summary>
		internal const string Line1AngleEdgeTypeID = "@Line1AngleEdgeTypeID";
		internal const string Line1BeginX = "@Line1BeginX";
		internal const string Line1BeginY = "@Line1BeginY";
		internal const string Line1EndX = "@Line1EndX";
		internal const string Line1EndY = "@Line1EndY";
		internal const string Line2AngleEdgeTypeID = "@Line2AngleEdgeTypeID";
		internal const string Line2BeginX = "@Line2BeginX";
		internal const string Line2BeginY = "@Line2BeginY";
		internal const string Line2EndX = "@Line2EndX";
		internal const string Line2EndY = "@Line2EndY";
		/// <summary>
		/// LineBeginX through LineEndY form a third coordinate set, distinct from the Line1, Line2
		/// and Angle sets, and every name in it carries a different value.
		/// </summary>
		internal const string LineBeginX = "@LineBeginX";
		internal const string LineBeginY = "@LineBeginY";
		internal const string LineDisplayProperties = "@LineDisplayProperties";
		internal const string LineEndX = "@LineEndX";
		internal const string LineEndY = "@LineEndY";
		internal const string LocalOnly = "@LocalOnly";
		internal const string LocationCol = "@LocationCol";
		internal const string LocationDescription = "@LocationDescription";
		internal const string LocationIndexNbr = "@LocationIndexNbr";
		internal const string LocationName = "@LocationName";
		/// <summary>
		/// LocationName precedes LocationNbr because "na" comes before "nb".
		/// </summary>
		internal const string LocationNbr = "@LocationNbr";
		internal const string LocationOffsetX = "@LocationOffsetX";
		internal const string LocationOffsetY = "@LocationOffsetY";
		internal const string LocationRoleID = "@LocationRoleID";
		internal const string LocationRotation = "@LocationRotation";
		internal const string LocationRow = "@LocationRow";
		/// <summary>
		/// Locations comes after LocationRotation and LocationRow, since "locationr" precedes
		/// "locations", and before LocationTiltAlpha, since s precedes t.
		/// </summary>
		internal const string Locations = "@Locations";
		internal const string LocationTiltAlpha = "@LocationTiltAlpha";
		internal const string LocationTiltBeta = "@LocationTiltBeta";
		internal const string LocationTypeID = "@LocationTypeID";
		internal const string LocationX = "@LocationX";
		internal const string LocationY = "@LocationY";
		internal const string LocationZ = "@LocationZ";
		internal const string LoginName = "@LoginName";
		internal const string LoopCount = "@LoopCount";
		internal const string LotID = "@LotID";
		internal const string MACAddress = "@MACAddress";
		internal const string Manufacturer = "@Manufacturer";
		internal const string MatchAllTags = "@MatchAllTags";
		/// <summary>
		/// MaxDbid keeps the mixed-case Dbid spelling, and sorts before MaxDtm because b precedes
		/// t.
		/// </summary>
		internal const string MaxDbid = "@MaxDbid";
		internal const string MaxDtm = "@MaxDtm";
		internal const string MaxFiles = "@MaxFiles";
		internal const string MaxFileSize = "@MaxFileSize";
		/// <summary>
		/// MaxID and, further down, MinID are separate bounds with separate values, as are MaxDtm
		/// and MinDtm and MaxIndexNbr and MinIndexNbr.
		/// </summary>
		internal const string MaxID = "@MaxID";
		internal const string MaxIndexNbr = "@MaxIndexNbr";
		internal const string MaxRecursion = "@MaxRecursion";
		internal const string MaxRetryCount = "@MaxRetryCount";
		/// <summary>
		/// Several checksum names exist (Md5Checksum, Sha1Checksum, CustomChecksum,
		/// PrivateChecksum, PasswordChecksum), each its own value. Md5Checksum follows the Max
		/// names because a precedes d.
		/// </summary>
		internal const string Md5Checksum = "@Md5Checksum";
		internal const string MergeLocations = "@MergeLocations";
		internal const string MessageIsNew = "@MessageIsNew";
		internal const string Metadata = "@Metadata";
		internal const string MetadataGuid = "@MetadataGuid";
		internal const string MetadataID = "@MetadataID";
		internal const string MetrologyTypeDescription = "@MetrologyTypeDescription";
		internal const string MetrologyTypeID = "@MetrologyTypeID";
		internal const string MetrologyTypeIsActive = "@MetrologyTypeIsActive";
		internal const string MetrologyTypeRoleID = "@MetrologyTypeRoleID";
		internal const string MinDtm = "@MinDtm";
		internal const string MinID = "@MinID";
		internal const string MinIndexNbr = "@MinIndexNbr";
		internal const string MinutesBetweenAttempts = "@MinutesBetweenAttempts";
		internal const string ModuleActivityVersionID = "@ModuleActivityVersionID";
		internal const string MultiPassCt = "@MultiPassCt";
		internal const string NetworkName = "@NetworkName";
		internal const string NewCt = "@NewCt";
		internal const string NewDBID = "@NewDBID";
		internal const string NodeName = "@NodeName";
		internal const string Nodes = "@Nodes";
		internal const string ObjectName = "@ObjectName";
		internal const string ObservedDtm = "@ObservedDtm";
		internal const string ObservedItemGuid = "@ObservedItemGuid";
		internal const string ObservedItemID = "@ObservedItemID";
		internal const string ObservedWhilePlaced = "@ObservedWhilePlaced";
		internal const string OffsetX = "@OffsetX";
		internal const string OffsetY = "@OffsetY";
		internal const string OmitProcessRoleIDList = "@OmitProcessRoleIDList";
		internal const string OrientationTypeID = "@OrientationTypeID";
		internal const string OriginalStructureTypes = "@OriginalStructureTypes";
		internal const string OuterDiameter = "@OuterDiameter";
		internal const string Overlap = "@Overlap";
		internal const string OwnerAgentGuid = "@OwnerAgentGuid";
		internal const string OwnerAgentID = "@OwnerAgentID";
		/// <summary>
		/// Parameters, Parms and Parmstable are three different names. Parmstable keeps its
		/// lower-case t, and its value carries that exact casing.
		/// </summary>
		internal const string Parameters = "@Parameters";
		internal const string ParentActivityExecGuid = "@ParentActivityExecGuid";
		internal const string ParentActivityExecID = "@ParentActivityExecID";
		internal const string ParentActivityVersionNodeID = "@ParentActivityVersionNodeID";
		internal const string ParentGuid = "@ParentGuid";
		internal const string ParentID = "@ParentID";
		internal const string ParentSessionID = "@ParentSessionID";
		internal const string Parms = "@Parms";
		internal const string Parmstable = "@Parmstable";
		/// <summary>
		/// PassCt sorts before PasswordChecksum because "passc" precedes "passw".
		/// </summary>
		internal const string PassCt = "@PassCt";
		internal const string PasswordChecksum = "@PasswordChecksum";
		internal const string Path = "@Path";
		internal const string PathID = "@PathID";
		internal const string PatternTime = "@PatternTime";
		internal const string PatternTypeID = "@PatternTypeID";
		internal const string Pause = "@Pause";
		internal const string PitchX = "@PitchX";
		internal const string PitchY = "@PitchY";
		internal const string PlatformLoggedOnly = "@PlatformLoggedOnly";
		internal const string PolygonDisplayProperties = "@PolygonDisplayProperties";
		/// <summary>
		/// PolygonXml uses mixed case, while TraceXML further down is all capitals. Each value
		/// matches its own member exactly.
		/// </summary>
		internal const string PolygonXml = "@PolygonXml";
		internal const string PrintMessages = "@PrintMessages";
		internal const string PrivateChecksum = "@PrivateChecksum";
		internal const string ProcessAll = "@ProcessAll";
		internal const string ProcessorID = "@ProcessorID";
		internal const string ProcessRoleID = "@ProcessRoleID";
		internal const string ProcessRoleIDList = "@ProcessRoleIDList";
		internal const string Properties = "@Properties";
		internal const string PropertyName = "@PropertyName";
		internal const string PropertySetID = "@PropertySetID";
		internal const string PropertyValue = "@PropertyValue";
		internal const string ProtocolTypeID = "@ProtocolTypeID";
		internal const string PurgeSubjectAreaID = "@PurgeSubjectAreaID";
		internal const string QueryCategoryID = "@QueryCategoryID";
		internal const string QueryCategoryIDList = "@QueryCategoryIDList";
		internal const string QueryEnumID = "@QueryEnumID";
		internal const string QueryGuid = "@QueryGuid";
		internal const string QueryID = "@QueryID";
		internal const string QueryTypeID = "@QueryTypeID";
		internal const string RecipeGuid = "@RecipeGuid";
		internal const string RecipeID = "@RecipeID";
		internal const string RecipeName = "@RecipeName";
		internal const string RecordCt = "@RecordCt";
		internal const string RectangleDisplayProperties = "@RectangleDisplayProperties";
		internal const string RectangleHeight = "@RectangleHeight";
		/// <summary>
		/// The Rectangle names pair a top-left corner with Width, Height and Rotation. They are
		/// distinct from the bare TopLeftX, Width, Height and Rotation names elsewhere in the list.
		/// </summary>
		internal const string RectangleRotation = "@RectangleRotation";
		internal const string RectangleTopLeftX = "@RectangleTopLeftX";
		internal const string RectangleTopLeftY = "@RectangleTopLeftY";
		internal const string RectangleWidth = "@RectangleWidth";
		internal const string RecursionDepth = "@RecursionDepth";
		internal const string RefreshTime = "@RefreshTime";
		internal const string RelativePath = "@RelativePath";
		internal const string ReplaceIfExists = "@ReplaceIfExists";
		internal const string ReportingRoleID = "@ReportingRoleID";
		internal const string RequestedBeamCurrent = "@RequestedBeamCurrent";
		internal const string ResultProperties = "@ResultProperties";
		internal const string RetainDays = "@RetainDays";
		internal const string RetentionPolicyID = "@RetentionPolicyID";
		internal const string RetractedDtm = "@RetractedDtm";
		internal const string RoleID = "@RoleID";
		internal const string RoleIDTable = "@RoleIDTable";
		internal const string RoleName = "@RoleName";
		internal const string RootActivityExecGuid = "@RootActivityExecGuid";
		internal const string RootActivityExecID = "@RootActivityExecID";
		internal const string RootActivityVersionGuid = "@RootActivityVersionGuid";
		internal const string RootActivityVersionID = "@RootActivityVersionID";
		internal const string RootDbid = "@RootDbid";
		internal const string RootNodeID = "@RootNodeID";
		internal const string Rotation = "@Rotation";
		/// <summary>
		/// Row, RowGuid, RowInsCt and RowsAffected sort as rowg, rowi, rows after the bare name.
		/// </summary>
		internal const string Row = "@Row";
		internal const string RowGuid = "@RowGuid";
		internal const string RowInsCt = "@RowInsCt";
		internal const string RowsAffected = "@RowsAffected";
		internal const string SampleID = "@SampleID";
		internal const string SampleIDHashList = "@SampleIDHashList";
		internal const string SampleMapGuid = "@SampleMapGuid";
		internal const string SampleMapID = "@SampleMapID";
		internal const string Scale = "@Scale";
		internal const string ScanDirection = "@ScanDirection";
		internal const string ScanMethod = "@ScanMethod";
		internal const string ScanRatio = "@ScanRatio";
		internal const string ScopeName = "@ScopeName";
		internal const string Score = "@Score";
		internal const string ScoreThreshold = "@ScoreThreshold";
		internal const string SecondsToWait = "@SecondsToWait";
		internal const string SecurableID = "@SecurableID";
		internal const string SecurableTypeID = "@SecurableTypeID";
		internal const string SecurityContextID = "@SecurityContextID";
		internal const string SeedValue = "@SeedValue";
		internal const string SelectedCt = "@SelectedCt";
		internal const string SelectedRowsCt = "@SelectedRowsCt";
		internal const string SelectedTags = "@SelectedTags";
		internal const string SelectLabelTypeID = "@SelectLabelTypeID";
		internal const string SessionID = "@SessionID";
		internal const string SessionTimeoutSeconds = "@SessionTimeoutSeconds";
		internal const string Settings = "@Settings";
		internal const string SettingScopeID = "@SettingScopeID";
		internal const string Sha1Checksum = "@Sha1Checksum";
		internal const string ShowDisplayValues = "@ShowDisplayValues";
		internal const string SiteActivityExecIDs = "@SiteActivityExecIDs";
		internal const string SiteActivityName = "@SiteActivityName";
		internal const string SiteGuid = "@SiteGuid";
		internal const string SiteID = "@SiteID";
		internal const string SiteListGuid = "@SiteListGuid";
		internal const string SiteListID = "@SiteListID";
		internal const string SiteListName = "@SiteListName";
		internal const string SiteName = "@SiteName";
		internal const string SiteRoleID = "@SiteRoleID";
		internal const string SizeX = "@SizeX";
		internal const string SizeY = "@SizeY";
		internal const string SizeZ = "@SizeZ";
		internal const string SkipDeletePhysicalFiles = "@SkipDeletePhysicalFiles";
		internal const string SkipDeleteThumbnailPhysicalFiles = "@SkipDeleteThumbnailPhysicalFiles";
		internal const string SkipInvalid = "@SkipInvalid";
		/// <summary>
		/// SkipN and TopN are separate names. SkipN follows SkipInvalid because i precedes n.
		/// </summary>
		internal const string SkipN = "@SkipN";
		internal const string SkipPurgePhysicalFile = "@SkipPurgePhysicalFile";
		internal const string SkipUnknownProperties = "@SkipUnknownProperties";
		/// <summary>
		/// SkipUpdTrackingIdSummary spells Id in mixed case, while TrackingID uses capitals. The
		/// values differ accordingly and must be used as written.
		/// </summary>
		internal const string SkipUpdTrackingIdSummary = "@SkipUpdTrackingIdSummary";
		internal const string SoftwareInstanceGuid = "@SoftwareInstanceGuid";
		internal const string SoftwareInstanceID = "@SoftwareInstanceID";
		internal const string SoftwareName = "@SoftwareName";
		internal const string SoftwareType = "@SoftwareType";
		internal const string SoftwareTypeID = "@SoftwareTypeID";
		internal const string SoftwareVersion = "@SoftwareVersion";
		internal const string Source = "@Source";
		internal const string SourceActivityExecGuid = "@SourceActivityExecGuid";
		internal const string SourceActivityExecID = "@SourceActivityExecID";
		internal const string SourceEventPropertyTypeID = "@SourceEventPropertyTypeID";
		internal const string SourceFilepath = "@SourceFilepath";
		internal const string SourceItemGuid = "@SourceItemGuid";
		internal const string SourceItemID = "@SourceItemID";
		internal const string SourceRootActivityName = "@SourceRootActivityName";
		internal const string SourceRowCt = "@SourceRowCt";
		/// <summary>
		/// SqlQuery and TsqlString are separate names carrying separate values.
		/// </summary>
		internal const string SqlQuery = "@SqlQuery";
		internal const string StartDtm = "@StartDtm";
		internal const string StartedDtm = "@StartedDtm";
		internal const string StartingIDValue = "@StartingIDValue";
		internal const string StartObservedDtm = "@StartObservedDtm";
		internal const string StatusDtm = "@StatusDtm";
		internal const string StatusHistory = "@StatusHistory";
		internal const string StatusMessage = "@StatusMessage";
		internal const string StrideSize = "@StrideSize";
		internal const string StructureType = "@StructureType";
		internal const string StructureTypeDescription = "@StructureTypeDescription";
		internal const string StructureTypeID = "@StructureTypeID";
		internal const string StructureTypeIsActive = "@StructureTypeIsActive";
		internal const string StructureTypeRoleID = "@StructureTypeRoleID";
		internal const string SubModuleName = "@SubModuleName";
		internal const string SummaryMessage = "@SummaryMessage";
		internal const string SupplementalMsg = "@SupplementalMsg";
		internal const string SupportComputerID = "@SupportComputerID";
		internal const string SupportComputerName = "@SupportComputerName";
		internal const string SysConfigScopeID = "@SysConfigScopeID";
		internal const string TableDb = "@TableDb";
		internal const string TableID = "@TableID";
		internal const string TableName = "@TableName";
		internal const string TableSchema = "@TableSchema";
		internal const string TableStatusMessage = "@TableStatusMessage";
		internal const string Tag = "@Tag";
		internal const string Tags = "@Tags";
		internal const string Target = "@Target";
		internal const string TargetStructureType = "@TargetStructureType";
		internal const string TargetStructureTypeRoleID = "@TargetStructureTypeRoleID";
		internal const string TiltAlpha = "@TiltAlpha";
		internal const string TiltBeta = "@TiltBeta";
		internal const string ToItemGuid = "@ToItemGuid";
		internal const string ToItemID = "@ToItemID";
		/// <summary>
		/// ToLocationNbr mirrors FromLocationNbr, as ToItemGuid and ToItemID mirror the From item
		/// names. Each direction is its own constant.
		/// </summary>
		internal const string ToLocationNbr = "@ToLocationNbr";
		internal const string ToolType = "@ToolType";
		internal const string TopLeftX = "@TopLeftX";
		internal const string TopLeftY = "@TopLeftY";
		internal const string TopN = "@TopN";
		internal const string TotalCt = "@TotalCt";
		internal const string TraceID = "@TraceID";
		internal const string TraceName = "@TraceName";
		internal const string TraceXML = "@TraceXML";
		internal const string TrackingID = "@TrackingID";
		internal const string TsqlString = "@TsqlString";
		internal const string UniqueName = "@UniqueName";
		/// <summary>
		/// The Upd-prefixed names sort as UpdAgentTypeID, UpdatedCt, UpdateSecurityContextID,
		/// UpdCt, UpdVisibilityTypeID, because after "upd" the letters a, then c, then v decide the
		/// order.
		/// </summary>
		internal const string UpdAgentTypeID = "@UpdAgentTypeID";
		internal const string UpdatedCt = "@UpdatedCt";
		internal const string UpdateSecurityContextID = "@UpdateSecurityContextID";
		internal const string UpdCt = "@UpdCt";
		internal const string UpdVisibilityTypeID = "@UpdVisibilityTypeID";
		/// <summary>
		/// UseCaseActivityVersionGuid and UseCaseActivityVersionID come before UsedDriftCorrection
		/// and UserName, since "usec" precedes "used", which precedes "user".
		/// </summary>
		internal const string UseCaseActivityVersionGuid = "@UseCaseActivityVersionGuid";
		internal const string UseCaseActivityVersionID = "@UseCaseActivityVersionID";
		internal const string UsedDriftCorrection = "@UsedDriftCorrection";
		internal const string UserName = "@UserName";
		internal const string UsrDetailMsg = "@UsrDetailMsg";
		internal const string ValidationMessage = "@ValidationMessage";
		internal const string Version = "@Version";
		internal const string VersionNbr = "@VersionNbr";
		internal const string VisibleOnly = "@VisibleOnly";
		internal const string Visibles = "@Visibles";
		internal const string WaferID = "@WaferID";
		internal const string WarningCt = "@WarningCt";
		internal const string WatermarkPolicyTypeID = "@WatermarkPolicyTypeID";
		internal const string Width = "@Width";
		/// <summary>
		/// X, Y and Z close the list because sorting places them after every name beginning with W.
		/// Like every other entry, each value is "@" followed by the member name.
		/// </summary>
		internal const string X = "@X";
		internal const string Y = "@Y";
		internal const string Z = "@Z";
    }
}
