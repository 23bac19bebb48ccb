#pragma warning disable 1591

namespace Rendario.DataServices
{
    #region DB SPROC, FUNCTION, etc. NAMES ////////////////////////////////////////////////

    /// <summary>
    /// A struct used only as a holder for constants. Const members are implicitly static, so they
    /// are read as DbProcedures.Name and no instance is needed. Because they are const, they can
    /// also be used where C# requires a compile-time constant, such as a switch case label or an
    /// attribute argument. Being internal, they are not part of the public surface.
    /// </summary>
    internal struct DbProcedures
    {
        #region SPROCS

        /// <summary>
        /// Every value from here to the end of the region carries the ds schema. Each constant name
        /// is the procedure name with its schema and leading p removed. For example, GetFile maps
        /// to "ds.pGetFile" by adding "ds." and "p". Keeping that mapping lets a reader find the
        /// procedure from the constant. If a procedure is renamed in the database, the string must
        /// change; the constant name can stay, though it then no longer mirrors the procedure.
        /// </summary>
        internal const string CdsReprioritizeFilesToSync = "ds.pCdsReprioritizeFilesToSync";
        internal const string CdsReseedTable = "ds.pCdsReseedTable";
        internal const string CheckpointAll = "ds.pCheckpointAll";
        internal const string DelAllAlarmDataAndConfig = "ds.pDelAllAlarmDataAndConfig";
        internal const string DelAllInstrumentEventsAndConfigs = "ds.pDelAllInstrumentEventsAndConfigs";
        internal const string DelAllItemsActivitiesResults = "ds.pDelAllItemsActivitiesResults";
        /// <summary>
        /// Text after the underscore, here _BySoftwareType, is part of the procedure name itself
        /// and is copied into the constant name unchanged, underscore included. The other
        /// underscore suffixes below follow the same pattern.
        /// </summary>
        internal const string DelAllUserData_BySoftwareType = "ds.pDelAllUserData_BySoftwareType";
        internal const string DelElement = "ds.pDelElement";
        internal const string DelElementLink = "ds.pDelElementLink";
        internal const string DelErrorNotification = "ds.pDelErrorNotification";
        /// <summary>
        /// DelEventPropertyType is under ds, while the similar
        /// DelEventPropertyTypeDiagnosticSetting and DelEventProperty are under test. The constant
        /// names give no hint of the schema, so check the value before choosing one.
        /// </summary>
        internal const string DelEventPropertyType = "ds.pDelEventPropertyType";
        internal const string DelSecurable = "ds.pDelSecurable";
        internal const string DelStructureType = "ds.pDelStructureType";
        internal const string DelSysConfigScope = "ds.pDelSysConfigScope";
        /// <summary>
        /// ExecDynamicQuery and ExecSql are two separate procedure names. Nothing in this struct
        /// says how they differ, so choose by the procedure wanted, not by the constant name alone.
        /// </summary>
        internal const string ExecDynamicQuery = "ds.pExecDynamicQuery";
        internal const string ExecSql = "ds.pExecSql";
        internal const string GetActivity = "ds.pGetActivity";
        internal const string GetActivityExec = "ds.pGetActivityExec";
        internal const string GetActivityExec_ByFileID = "ds.pGetActivityExec_ByFileID";
        internal const string GetActivityVersion = "ds.pGetActivityVersion";
        internal const string GetAgent = "ds.pGetAgent";
        internal const string GetComputer = "ds.pGetComputer";
        internal const string GetDbidCt = "ds.pGetDbidCt";
        internal const string GetElementDisplayProperties = "ds.pGetElementDisplayProperties";
        internal const string GetElementGroup = "ds.pGetElementGroup";
        internal const string GetElementType = "ds.pGetElementType";
        internal const string GetErrorConfig = "ds.pGetErrorConfig";
        internal const string GetFile = "ds.pGetFile";
        internal const string GetFileContext = "ds.pGetFileContext";
        internal const string GetInstrumentEventConfig = "ds.pGetInstrumentEventConfig";
        internal const string GetItem = "ds.pGetItem";
        internal const string GetItem_ByItemLocationID = "ds.pGetItem_ByItemLocationID";
        internal const string GetItemType_IsValidContent = "ds.pGetItemType_IsValidContent";
        internal const string GetMetadata = "ds.pGetMetadata";
        internal const string GetPropertySet = "ds.pGetPropertySet";
        internal const string GetSampleMap = "ds.pGetSampleMap";
        internal const string GetSecurable = "ds.pGetSecurable";
        internal const string GetSiteList = "ds.pGetSiteList";
        internal const string GetSysConfig = "ds.pGetSysConfig";
        internal const string ImportAlarms = "ds.pImportAlarms";
        internal const string ImportDiagnosticActivities = "ds.pImportDiagnosticActivities";
        internal const string ImportEventProperties = "ds.pImportEventProperties";
        internal const string ImportEventProperty = "ds.pImportEventProperty";
        internal const string ImportSysConfig = "ds.pImportSysConfig";
        internal const string ImportUecNotifications = "ds.pImportUecNotifications";
        /// <summary>
        /// Every name that extends InsActivityExec with a suffix, such as AlignFeature or Angle, is
        /// its own string and so names its own procedure. The base constant does not stand in for
        /// them.
        /// </summary>
        internal const string InsActivityExec = "ds.pInsActivityExec";
        internal const string InsActivityExecAlignFeature = "ds.pInsActivityExecAlignFeature";
        internal const string InsActivityExecAngle = "ds.pInsActivityExecAngle";
        internal const string InsActivityExecCollection = "ds.pInsActivityExecCollection";
        internal const string InsActivityExecEdgeFinder = "ds.pInsActivityExecEdgeFinder";
        internal const string InsActivityExecLineFit = "ds.pInsActivityExecLineFit";
        internal const string InsActivityExecMatchImage = "ds.pInsActivityExecMatchImage";
        internal const string InsActivityExecPatterning = "ds.pInsActivityExecPatterning";
        internal const string InsActivityExecStatusHistory = "ds.pInsActivityExecStatusHistory";
        internal const string InsActivityResult = "ds.pInsActivityResult";
        internal const string InsActivityVersion = "ds.pInsActivityVersion";
        internal const string InsBeamControl = "ds.pInsBeamControl";
        internal const string InsComment = "ds.pInsComment";
        internal const string InsElementLink = "ds.pInsElementLink";
        internal const string InsErrorNotifications = "ds.pInsErrorNotifications";
        internal const string InsEvents = "ds.pInsEvents";
        internal const string InsExternalAgent = "ds.pInsExternalAgent";
        internal const string InsInstrumentClass = "ds.pInsInstrumentClass";
        internal const string InsInstrumentEventPropertyTypes = "ds.pInsInstrumentEventPropertyTypes";
        internal const string InsInstrumentModel = "ds.pInsInstrumentModel";
        internal const string InsItemObservance = "ds.pInsItemObservance";
        internal const string InsItemStatusHistory = "ds.pInsItemStatusHistory";
        internal const string InsLocation = "ds.pInsLocation";
        internal const string InsMetadata = "ds.pInsMetadata";
        internal const string InsPath = "ds.pInsPath";
        internal const string InsSession = "ds.pInsSession";
        internal const string InsSiteList = "ds.pInsSiteList";
        internal const string InsSoftwareInstance = "ds.pInsSoftwareInstance";
        internal const string InsStructureType = "ds.pInsStructureType";
        internal const string MergeStructureTypes = "ds.pMergeStructureTypes";
        internal const string PurgeActivityExec = "ds.pPurgeActivityExec";
        /// <summary>
        /// PurgeActivityExec and PurgeActivityExecExt are distinct strings. Swapping one for the
        /// other calls a different procedure.
        /// </summary>
        internal const string PurgeActivityExecExt = "ds.pPurgeActivityExecExt";    // Ext = Extended
        internal const string PurgeAgent = "ds.pPurgeAgent";
        internal const string PurgeDataPurgeLog = "ds.pPurgeDataPurgeLog";
        internal const string PurgeErrorNotification = "ds.pPurgeErrorNotification";
        internal const string PurgeEventProperty = "ds.pPurgeEventProperty";
        internal const string PurgeFile = "ds.pPurgeFile";
        internal const string PurgeItem = "ds.pPurgeItem";
        internal const string PurgeItemObservance = "ds.pPurgeItemObservance";
        internal const string PurgeMetadata = "ds.pPurgeMetadata";
        /// <summary>
        /// PurgePostgresChangeTracking, like TruncatePostgresTable further down, still uses the ds
        /// schema. Only the procedure name mentions Postgres, not the schema.
        /// </summary>
        internal const string PurgePostgresChangeTracking = "ds.pPurgePostgresChangeTracking";
        internal const string PurgePropertySet = "ds.pPurgePropertySet";
        internal const string PurgeSampleMap = "ds.pPurgeSampleMap";
        internal const string PurgeSession = "ds.pPurgeSession";
        internal const string PurgeSiteList = "ds.pPurgeSiteList";
        /// <summary>
        /// Within each verb group (Del, Get, Ins, Purge, Sav, Sel, Upd and so on) the names are
        /// listed roughly alphabetically, which is the place to slot a new entry. A repeated
        /// constant name will not compile, but two constants with the same value would; keeping the
        /// order makes a repeated value easier to spot.
        /// </summary>
        internal const string SavActivity = "ds.pSavActivity";
        internal const string SavActivityExecAngle = "ds.pSavActivityExecAngle";
        internal const string SavActivityExecAnnotation = "ds.pSavActivityExecAnnotation";
        internal const string SavActivityExecDataOperation = "ds.pSavActivityExecDataOperation";
        internal const string SavActivityExecLine = "ds.pSavActivityExecLine";
        internal const string SavActivityExecPolygon = "ds.pSavActivityExecPolygon";
        internal const string SavActivityExecRectangle = "ds.pSavActivityExecRectangle";
        internal const string SavAgent = "ds.pSavAgent";
        internal const string SavAgentPermissions = "ds.pSavAgentPermissions";
        internal const string SavAgentRoles = "ds.pSavAgentRoles";
        internal const string SavComputer = "ds.pSavComputer";
        internal const string SavDb = "ds.pSavDb";
        internal const string SavDiagnosticSettings = "ds.pSavDiagnosticSettings";
        internal const string SavElementCollection = "ds.pSavElementCollection";
        internal const string SavElementDisplayProperties = "ds.pSavElementDisplayProperties";
        internal const string SavElementGroup = "ds.pSavElementGroup";
        internal const string SavElementLabels = "ds.pSavElementLabels";
        internal const string SavElementProperties = "ds.pSavElementProperties";
        internal const string SavElementTags = "ds.pSavElementTags";
        internal const string SavErrorConfig = "ds.pSavErrorConfig";
        internal const string SavFile = "ds.pSavFile";
        internal const string SavInstrument = "ds.pSavInstrument";
        internal const string SavInstrumentEventConfig = "ds.pSavInstrumentEventConfig";
        internal const string SavItem = "ds.pSavItem";
        internal const string SavLocations = "ds.pSavLocations";
        internal const string SavPropertySet = "ds.pSavPropertySet";
        internal const string SavQuery = "ds.pSavQuery";
        internal const string SavRetentionPolicy = "ds.pSavRetentionPolicy";
        internal const string SavRoleAgents = "ds.pSavRoleAgents";
        internal const string SavSampleMap = "ds.pSavSampleMap";
        internal const string SavSecurable = "ds.pSavSecurable";
        internal const string SavSecurableAgents = "ds.pSavSecurableAgents";
        internal const string SavSettings = "ds.pSavSettings";
        internal const string SavSysConfig = "ds.pSavSysConfig";
        /// <summary>
        /// The Sel block is the largest. Several entries share a stem and differ only after the
        /// underscore, for example SelActivityExec, SelActivityExec_ByParentActivityExec and
        /// SelActivityExec_ByTag. Each of these is a separate procedure name.
        /// </summary>
        internal const string SelActivityExec = "ds.pSelActivityExec";
        internal const string SelActivityExec_BeamControl_ByParentActivityExec = "ds.pSelActivityExec_BeamControl_ByParentActivityExec";
        internal const string SelActivityExec_ByParentActivityExec = "ds.pSelActivityExec_ByParentActivityExec";
        internal const string SelActivityExec_ByProcessRoleIDs = "ds.pSelActivityExec_ByProcessRoleIDs";
        internal const string SelActivityExec_ByTag = "ds.pSelActivityExec_ByTag";
        internal const string SelActivityExecForExport = "ds.pSelActivityExecForExport";
        internal const string SelActivityVersion = "ds.pSelActivityVersion";
        internal const string SelActivityVersion_ByDiagnosticUseCase = "ds.pSelActivityVersion_ByDiagnosticUseCase";
        internal const string SelActivityVersionNode = "ds.pSelActivityVersionNode";
        internal const string SelAgentPermission = "ds.pSelAgentPermission";
        internal const string SelAgentRole = "ds.pSelAgentRole";
        /// <summary>
        /// SelAndUpdFile_ForDeletion and UpdFile_ToDelete, further down, are separate procedures
        /// with similar names. The constant chosen decides which one is named.
        /// </summary>
        internal const string SelAndUpdFile_ForDeletion = "ds.pSelAndUpdFile_ForDeletion";
        internal const string SelApmModule = "ds.pSelApmModule";
        internal const string SelCdsDb = "ds.pSelCdsDb";
        internal const string SelCdsFileSync = "ds.pSelCdsFileSync";
        internal const string SelCdsFileSyncStatus = "ds.pSelCdsFileSyncStatus";
        internal const string SelCdsReseedValuesByDBGuid = "ds.pSelCdsReseedValuesByDBGuid";
        internal const string SelCdsSetting = "ds.pSelCdsSetting";
        internal const string SelCdsTableSync = "ds.pSelCdsTableSync";
        internal const string SelComment_ByElementID = "ds.pSelComment_ByElementID";
        internal const string SelDb = "ds.pSelDb";
        internal const string SelDsFile_ByActivityExec = "ds.pSelDsFile_ByActivityExec";
        internal const string SelDsFile_ByElementGroupID = "ds.pSelDsFile_ByElementGroupID";
        internal const string SelElementAndLabel_ByLabel = "ds.pSelElementAndLabel_ByLabel";
        internal const string SelElementCustomSection = "ds.pSelElementCustomSection";
        internal const string SelElementGroup = "ds.pSelElementGroup";
        internal const string SelElementGroupElement = "ds.pSelElementGroupElement";
        internal const string SelElementLabel_ByElementID = "ds.pSelElementLabel_ByElementID";
        internal const string SelElementLabelValue = "ds.pSelElementLabelValue";
        internal const string SelElementLink = "ds.pSelElementLink";
        internal const string SelElementProperty = "ds.pSelElementProperty";
        internal const string SelElementSessionDetail = "ds.pSelElementSessionDetail";
        internal const string SelElementTag = "ds.pSelElementTag";
        internal const string SelErrorNotification = "ds.pSelErrorNotification";
        internal const string SelErrorNotificationForExport = "ds.pSelErrorNotificationForExport";
        internal const string SelEventProperty = "ds.pSelEventProperty";
        internal const string SelEventProperty_ByActivityExec = "ds.pSelEventProperty_ByActivityExec";
        internal const string SelEventProperty_ByActivityVersion = "ds.pSelEventProperty_ByActivityVersion";
        internal const string SelEventProperty_ByApertureVoltage = "ds.pSelEventProperty_ByApertureVoltage";
        internal const string SelEventPropertyAndSeverity_ByActivityExec = "ds.pSelEventPropertyAndSeverity_ByActivityExec";
        internal const string SelEventPropertyAndThreshold = "ds.pSelEventPropertyAndThreshold";
        internal const string SelEventPropertyForExport = "ds.pSelEventPropertyForExport";
        internal const string SelEventPropertyThreshold = "ds.pSelEventPropertyThreshold";
        internal const string SelEventPropertyType = "ds.pSelEventPropertyType";
        internal const string SelEventPropertyType_Summary = "ds.pSelEventPropertyType_Summary";
        internal const string SelEventPropertyTypeDiagnosticSetting = "ds.pSelEventPropertyTypeDiagnosticSetting";
        internal const string SelFileThumbnailSite_ByActivityExec = "ds.pSelFileThumbnailSite_ByActivityExec";
        internal const string SelInstrument = "ds.pSelInstrument";
        internal const string SelItem_ByContainedItemID = "ds.pSelItem_ByContainedItemID";
        internal const string SelItem_ByContainerID = "ds.pSelItem_ByContainerID";
        internal const string SelItem_Search = "ds.pSelItem_Search";
        internal const string SelItemLocation_ByItemID = "ds.pSelItemLocation_ByItemID";
        internal const string SelItemObservance_History = "ds.pSelItemObservance_History";
        internal const string SelItemType = "ds.pSelItemType";
        internal const string SelItemType_ByContainerTypeID = "ds.pSelItemType_ByContainerTypeID";
        internal const string SelItemType_Detailed = "ds.pSelItemType_Detailed";
        internal const string SelLabelDrilldown = "ds.pSelLabelDrilldown";
        internal const string SelLabelDrilldown_ByJob = "ds.pSelLabelDrilldown_ByJob";
        internal const string SelLabelDrilldown_ByLabel = "ds.pSelLabelDrilldown_ByLabel";
        internal const string SelLabelDrilldown_ByRecipe = "ds.pSelLabelDrilldown_ByRecipe";
        internal const string SelLabelType = "ds.pSelLabelType";
        internal const string SelLamella_ByBatchWaferContainer = "ds.pSelLamella_ByBatchWaferContainer";
        internal const string SelLocation = "ds.pSelLocation";
        internal const string SelMetadata_ByFileIDs = "ds.pSelMetadata_ByFileIDs";
        internal const string SelMetrology_ByFileID = "ds.pSelMetrology_ByFileID";
        internal const string SelPurgeSubjectArea = "ds.pSelPurgeSubjectArea";
        internal const string SelQuery = "ds.pSelQuery";
        internal const string SelRecentImages = "ds.pSelRecentImages";
        internal const string SelSample_BySampleIDHash = "ds.pSelSample_BySampleIDHash";
        internal const string SelSampleDetail_ByWaferLotItem = "ds.pSelSampleDetail_ByWaferLotItem";
        internal const string SelSecurable = "ds.pSelSecurable";
        internal const string SelSecurablePermission = "ds.pSelSecurablePermission";
        internal const string SelSecurableType = "ds.pSelSecurableType";
        internal const string SelSetting = "ds.pSelSetting";
        internal const string SelSite_ByRootActivityExecID = "ds.pSelSite_ByRootActivityExecID";
        internal const string SelSite_ByRootActivityExecIDSiteName = "ds.pSelSite_ByRootActivityExecIDSiteName";
        internal const string SelSite_ByTrackingID = "ds.pSelSite_ByTrackingID";
        internal const string SelSiteImage_ByRootActivityExecID = "ds.pSelSiteImage_ByRootActivityExecID";
        internal const string SelSoftwareType_WithSettings = "ds.pSelSoftwareType_WithSettings";
        internal const string SelSourceToolID_ByElementType = "ds.pSelSourceToolID_ByElementType";
        internal const string SelSpearData = "ds.pSelSpearData";
        internal const string SelStructureType = "ds.pSelStructureType";
        internal const string SelSysConfigForExport = "ds.pSelSysConfigForExport";
        internal const string SelTag = "ds.pSelTag";
        internal const string SelToolReadinessFailure = "ds.pSelToolReadinessFailure";
        internal const string SelTrace = "ds.pSelTrace";
        internal const string SelTrackingIdSummary = "ds.pSelTrackingIdSummary";
        internal const string SelUecNotificationNotInErrorConfig = "ds.pSelUecNotificationNotInErrorConfig";
        internal const string SelUsedStructureType = "ds.pSelUsedStructureType";
        internal const string SelUsedTag = "ds.pSelUsedTag";
        internal const string StartTrace = "ds.pStartTrace";
        internal const string StopTrace = "ds.pStopTrace";
        /// <summary>
        /// Although its name begins with Test, this constant sits in the ds region and its value
        /// uses ds, not test.
        /// </summary>
        internal const string TestRaiseError = "ds.pTestRaiseError";
        internal const string TruncatePostgresTable = "ds.pTruncatePostgresTable";
        internal const string TruncateStaging_AlarmImport = "ds.pTruncateStaging_AlarmImport";
        internal const string TruncateStaging_DiagnosticActivities = "ds.pTruncateStaging_DiagnosticActivities";
        internal const string TruncateStaging_EventPropertyImport = "ds.pTruncateStaging_EventPropertyImport";
        internal const string TruncateStaging_SysConfig = "ds.pTruncateStaging_SysConfig";
        internal const string UpdActivityExec = "ds.pUpdActivityExec";
        internal const string UpdActivityExecMetrologySessionOtherVisibility = "ds.pUpdActivityExecMetrologySessionOtherVisibility";
        internal const string UpdActivityExecVisibility = "ds.pUpdActivityExecVisibility";
        internal const string UpdCache = "ds.pUpdCache";
        internal const string UpdCdsFileSync = "ds.pUpdCdsFileSync";
        internal const string UpdCdsTableSync = "ds.pUpdCdsTableSync";
        internal const string UpdDbCdsEnabled = "ds.pUpdDbCdsEnabled";
        internal const string UpdDbCdsTempDisable = "ds.pUpdDbCdsTempDisable";
        internal const string UpdDbGuid = "ds.pUpdDbGuid";
        internal const string UpdFile_ToDelete = "ds.pUpdFile_ToDelete";
        /// <summary>
        /// UpdFileChecksums uses ds. The test region has UpdFileChecksum, one letter shorter and
        /// under the test schema, so the two are easy to mix up.
        /// </summary>
        internal const string UpdFileChecksums = "ds.pUpdFileChecksums";
        internal const string UpdInstrument = "ds.pUpdInstrument";
        internal const string UpdPurgeSubjectArea_RetainDays = "ds.pUpdPurgeSubjectArea_RetainDays";
        internal const string UpdTrackingIdSummary = "ds.pUpdTrackingIdSummary";

        #endregion sprocs


        #region ExtendedProcedures

        /// <summary>
        /// This region holds the four names whose schema is lib rather than ds. The same name
        /// mapping applies; for example, RecompileObject maps to "lib.pRecompileObject".
        /// </summary>
        internal const string DeallocateGlobalCursor = "lib.pDeallocateGlobalCursor";
        internal const string GetExtendedProperty = "lib.pGetExtendedProperty";
        internal const string RecompileObject = "lib.pRecompileObject";
        internal const string SavExtendedProperty = "lib.pSavExtendedProperty";

        #endregion ExtendedProcedures


        #region Test Procedures

        /// <summary>
        /// From here to the end of the struct, each value uses the test schema. Regions only fold
        /// text and do not create a scope, so these constants share one member list with the ds and
        /// lib names. A test procedure therefore cannot reuse a constant name already taken above,
        /// even when only the schema would differ.
        /// </summary>
        internal const string ApplyTrackingIdTestLabels = "test.pApplyTrackingIdTestLabels";
        /// <summary>
        /// DelEventProperty exists only under test. The ds region has PurgeEventProperty instead,
        /// with a different verb.
        /// </summary>
        internal const string DelEventProperty = "test.pDelEventProperty";
        internal const string DelEventPropertyTypeDiagnosticSetting = "test.pDelEventPropertyTypeDiagnosticSetting";
        internal const string DelSysConfigAll = "test.pDelSysConfigAll";
        internal const string DelTestDb = "test.pDelTestDb";
        internal const string InsTrackingIdSummaryTest = "test.pInsTrackingIdSummaryTest";
        internal const string SavTestDb = "test.pSavTestDb";
        internal const string SelCdsTableWithAKConstraint = "test.pSelCdsTableWithAKConstraint";
        internal const string SelEventPropertyCt = "test.pSelEventPropertyCt";
        internal const string SelInstrumentEventLabel = "test.pSelInstrumentEventLabel";
        internal const string SelSemiDenormalizedHierarchy = "test.pSelSemiDenormalizedHierarchy";
        internal const string SelSemiDenormalizedRow = "test.pSelSemiDenormalizedRow";
        internal const string SelSemiTraditionalHierarchy = "test.pSelSemiTraditionalHierarchy";
        internal const string UpdCacheConfigAndCache = "test.pUpdCacheConfigAndCache";
        internal const string UpdErrorConfigMimicMaster = "test.pUpdErrorConfigMimicMaster";
        /// <summary>
        /// UpdEventPropertyType has no ds counterpart in this struct. The ds region names
        /// DelEventPropertyType and SelEventPropertyType but no Upd form.
        /// </summary>
        internal const string UpdEventPropertyType = "test.pUpdEventPropertyType";
        internal const string UpdFileChecksum = "test.pUpdFileChecksum";
        internal const string UpdTestElementDbid = "test.pUpdTestElementDbid";

        #endregion Test Procedures
    }

    #endregion DB SPROC, FUNCTION, etc. NAMES ////////////////////////////////////////////////
}
