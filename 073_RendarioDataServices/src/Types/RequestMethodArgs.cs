/*
 * Defines the serializable argument objects that data-service calls take, each a MethodArgs
 * subclass whose DataMember properties or public fields form its contract. Most classes are plain
 * containers; a few constructors set defaults such as an Unknown application scope, a JobName
 * drilldown or a list of every QueryType value. GetErrorNotificationsMethodArgs and
 * GetErrorNotificationForExportMethodArgs add Validate methods that throw DSArgumentException for
 * inconsistent date, paging or day-count settings, and GetEventParmsMethodArgs can be filled from
 * an EventParmsExportArgs. Date members mark an unset value with either DateTimeOffset.MinValue or
 * null, depending on the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ComponentModel;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Parameters for DeleteElement.
    /// </summary>
    [DataContract]
    public class DeleteElementMethodArgs : MethodArgs
    {
        /// <summary>
        /// Whether to recursively delete child records etc.
        /// </summary>
        [DataMember]
        public bool DeleteChildRecords { get; set; }

        /// <summary>
        /// Whether to delete related locations.
        /// </summary>
        [DataMember]
        public bool DeleteRelatedLocations { get; set; }

        /// <summary>
        /// Whether to skip deleting physical files.
        /// </summary>
        [DataMember]
        public bool SkipDeletePhysicalFiles { get; set; }

        /// <summary>
        /// Whether to skip deleting thumbnail physical files.
        /// </summary>
        [DataMember]
        public bool SkipDeleteThumbnailPhysicalFiles { get; set; }

        /// <summary>
        /// Whether to ignore errors deleting physical files.
        /// </summary>
        [DataMember]
        public bool IgnorePhysicalFileDeleteError { get; set; }

        /// <summary>
        /// Whether to suppress errors deleting files from non-local file servers.
        /// </summary>
        [DataMember]
        public bool SuppressNonLocalFileDeleteError { get; set; }
    }

    [DataContract]
    public class DeleteSystemConfigScopeMethodArgs : MethodArgs
    {
       /// <summary>
       /// ScopeID and StartDateTime are the only members; StartDateTime is non-nullable, so an
       /// unset value is DateTimeOffset.MinValue.
       /// </summary>
       [DataMember]
       public DSID ScopeID { get; set; }
       [DataMember]
       public DateTimeOffset StartDateTime { get; set; }
    }

    [DataContract]
    public class GetActivityVersionsMethodArgs : MethodArgs
    {
        /// <summary>
        /// Sets ApplicationScope to Unknown explicitly. DataContractSerializer does not run
        /// constructors, so a deserialized message without ApplicationScope gets the enum's zero
        /// value instead, which matches Unknown only if Unknown is zero.
        /// </summary>
        public GetActivityVersionsMethodArgs() 
        {
            this.ApplicationScope = SoftwareType.Unknown;
        }
        [DataMember]
        public SoftwareType ApplicationScope { get; set; }
        [DataMember]
        public string ActivityUniqueName { get; set; }
    }

    [DataContract]
    public class GetAgentMethodArgs : MethodArgs
    {
        [DataMember]
        public String LoginName { get; set; }
    }

    [DataContract]
    public class GetComputerMethodArgs : MethodArgs
    {
        [DataMember]
        public String NetworkName { get; set; }
    }

    [DataContract]
    public class GetSettingsMethodArgs : MethodArgs
    {
        [DataMember]
        public DSID AgentID { get; set; }
        /// <summary>
        /// Nullable, so a null value is distinct from every enum member, unlike the non-nullable
        /// ApplicationScope members in other classes that fall back to Unknown.
        /// </summary>
        [DataMember]
        public SoftwareType? SoftwareType { get; set; }
    }

    [DataContract]
    public class GetErrorNotificationsMethodArgs : MethodArgs
    {
        /// <summary>
        /// Validate does not inspect this list, so null or empty passes validation.
        /// </summary>
        [DataMember]
        public List<DSID> InstrumentIDs { get; set; }
        /// <summary>
        /// Non-nullable; Validate treats DateTimeOffset.MinValue, the default, as not set.
        /// </summary>
        [DataMember]
        public DateTimeOffset StartDate { get; set; }
        [DataMember]
        public DateTimeOffset EndDate { get; set; }
        /// <summary>
        /// Validate accepts null or 0 to 7299, and both null and 0 count as not given when it is
        /// checked against the dates.
        /// </summary>
        [DataMember]
        public int? DaysBeforeLatest { get; set; }
        [DataMember]
        public List<int> ErrorDefinitionIDs { get; set; }
        [DataMember]
        public int? TopN { get; set; }
        /// <summary>
        /// Validate rejects SkipN without TopN; TopN alone is allowed.
        /// </summary>
        [DataMember]
        public int? SkipN { get; set; }

        /// <summary>
        /// Nothing in this class calls Validate. It checks the current values and throws
        /// DSArgumentException for the first rule broken, in the order written, so a negative
        /// DaysBeforeLatest combined with dates reports the both-given message rather than the
        /// negative-value one.
        /// </summary>
        public void Validate()
        {
            // With both dates unset they are equal and this passes. Setting only StartDate leaves
            // EndDate at MinValue, which is earlier, so a start-only range throws here, unlike
            // GetErrorNotificationForExportMethodArgs, which skips this check for an unset
            // EndDate.
            if (this.EndDate < this.StartDate)
                throw new DSArgumentException("EndDate should be later than StartDate.");

            // Throws when either date differs from MinValue and DaysBeforeLatest has a non-zero
            // value. For example, both dates set with DaysBeforeLatest 3 throws, while the same
            // dates with DaysBeforeLatest 0 or null pass.
            if ((this.EndDate != DateTimeOffset.MinValue
                || this.StartDate != DateTimeOffset.MinValue)
                && this.DaysBeforeLatest != 0
                && this.DaysBeforeLatest != null)
            {
                throw new DSArgumentException("Either use start/end date, or daysBeforeLast, not both.");
            }

            if (this.SkipN != null && this.TopN == null)
                throw new DSArgumentException("Must specify TopN if also using SkipN.");

            // The lifted comparison is false for null, so an absent value passes; 7299 passes and
            // 7300 throws.
            if (this.DaysBeforeLatest >= 7300)
                throw new DSArgumentException("Days before latest should be a reasonably small number or date-range queries should be used instead.");

            // Also false for null, and 0 is allowed.
            if (this.DaysBeforeLatest < 0)
                throw new DSArgumentException("Days before latest must be greater than or equal to 0, or not specified.");
        }
    }

    /// <summary>
    /// Parameters for GetErrorNotificationForExport.
    /// </summary>
    [DataContract]
    public class GetErrorNotificationForExportMethodArgs : MethodArgs
    {
        /// <summary>
        /// Instrument iDs.
        /// </summary>
        [DataMember]
        public List<DSID> InstrumentIDs { get; set; }

        /// <summary>
        /// Start Date.
        /// </summary>
        [DataMember]
        public DateTimeOffset StartDate { get; set; }

        /// <summary>
        /// End Date.
        /// </summary>
        [DataMember]
        public DateTimeOffset EndDate { get; set; }

        /// <summary>
        /// Validate Parameter. Throws exception if invalid.
        /// </summary>
        public void Validate()
        {
            // Validate; an unset end date (MinValue) skips the order check.
            if (this.EndDate != DateTimeOffset.MinValue && this.EndDate < this.StartDate)
                throw new DSArgumentException("EndDate should be later than StartDate.");

            // Validate
            if (this.EndDate == DateTimeOffset.MinValue && this.StartDate == DateTimeOffset.MinValue)
            {
                // This throws only when neither date is set; either date alone is allowed.
                throw new DSArgumentException("Either use start or end date.");
            }

        }

    }

    [DataContract]
    public class GetSecurableMethodArgs : MethodArgs
    {
        [DataMember]
        public String SecurableID { get; set; }
        [DataMember]
        public String IdentifyingName { get; set; }
    }

    /// <summary>
    /// Mixes public fields and properties; DataMember applies to both, so all of them are part of
    /// the serialized contract.
    /// </summary>
    [DataContract]
    public class GetEventParmsMethodArgs : MethodArgs
    {
        [DataMember]
        public DSID InstrumentID;
        [DataMember]
        public List<DSID> InstrumentIDs;
        [DataMember]
        public List<long> ParmIDs;
        [DataMember]
        public bool PlatformLoggedOnly;
        [DataMember]
        public bool LatestOnly;
        [DataMember]
        public DateTimeOffset AsOfDate;
        [DataMember]
        public DateTimeOffset StartDate;
        [DataMember]
        public DateTimeOffset EndDate;
        [DataMember]
        public string ExportPath;
        [DataMember]
        public bool ForceParmSearch { get; set; }

        /// <summary>
        /// ForceParmSearch already defaults to false, so this only makes the default explicit; the
        /// other constructor does not chain here.
        /// </summary>
        public GetEventParmsMethodArgs()
        {
            this.ForceParmSearch = false;
        }

        /// <summary>
        /// Copies the query settings from exportArgs one member at a time. ExportPath and FileName
        /// are not copied and stay null, and a null exportArgs fails on the first read.
        /// </summary>
        public GetEventParmsMethodArgs(EventParmsExportArgs exportArgs)
        {
            this.AsOfDate = exportArgs.AsOfDate;
            this.EndDate = exportArgs.EndDate;
            this.StartDate = exportArgs.StartDate;
            this.ParmIDs = exportArgs.ParmIDs;
            this.InstrumentID = exportArgs.InstrumentID;
            this.InstrumentIDs = exportArgs.InstrumentIDs;
            this.PlatformLoggedOnly = exportArgs.PlatformLoggedOnly;
            this.LatestOnly = exportArgs.LatestOnly;
            this.ForceParmSearch = exportArgs.ForceParmSearch;
        }

        [DataMember]
        public string FileName { get; set; }
    }
    
    /// <summary>
    /// Supports querying event parm by dsid
    /// </summary>
    [DataContract]
    public class GetEventParmsByDSIDMethodArgs : GetEventParmsMethodArgs
    {
    }
    
    [DataContract]
    public class GetConfiguredDataExtractsMethodArgs: MethodArgs
    {
        /// <summary>
        /// Starts with QueryCategory Unknown and with SupportedQueryTypes holding every value that
        /// Enum.GetValues returns for QueryType, each as an int. A caller that supports fewer types
        /// has to replace or trim the list.
        /// </summary>
        public GetConfiguredDataExtractsMethodArgs()
            : base()
        {
            this.QueryCategory = Rendario.DataServices.Types.QueryCategory.Unknown;
            this.SupportedQueryTypes = new List<int>();

            // Enum.GetValues yields one entry per defined member, so two names that share a value
            // add that int twice.
            foreach (int i in Enum.GetValues(typeof(Rendario.DataServices.Types.QueryTypes.QueryType)))
            {
                this.SupportedQueryTypes.Add(i);
            }

        }

        [DataMember]
        public QueryCategory QueryCategory { get; set; }

        [DataMember]
        public string QueryCategoryIDList { get; set; }

        [DataMember]
        public List<int> SupportedQueryTypes { get; set; }
    }

    [DataContract]
    public class GetDataPurgeMethodArgs : MethodArgs
    {
        [DataMember]
        public bool DataPurgeMethodArgs { get; set; }
    }

    [DataContract]
    public class GetFilesThumbnailsSitesMethodArgs : MethodArgs
    {
        [DataMember]
        public List<ProcessRole> OmitProcessRoles { get; set; }

        /// <summary>
        /// SelectedTags, MatchAllTags and InvertTagsFilter recur unchanged in
        /// GetSampleSummaryMethodArgs and SiteSearchMethodArgs.
        /// </summary>
        [DataMember]
        public List<String> SelectedTags { get; set; }

        [DataMember]
        public Boolean MatchAllTags { get; set; }

        [DataMember]
        public Boolean InvertTagsFilter { get; set; }
    }

    [DataContract]
    public class GetSampleSummaryMethodArgs : MethodArgs
    {
        [DataMember]
        public List<String> SelectedTags { get; set; }

        [DataMember]
        public Boolean MatchAllTags { get; set; }

        [DataMember]
        public Boolean InvertTagsFilter { get; set; }
    }

    [DataContract]
    public class TrackingIDWorkflowMethodArgs : MethodArgs
    {
        [DataMember]
        public string WaferID { get; set; }

        [DataMember]
        public string LotID { get; set; }

        [DataMember]
        public List<int> SelectedDbids { get; set; }

        [DataMember]
        public bool GroupByTool { get; set; }

        [DataMember]
        public bool GroupByWaferLot { get; set; }
    }

    [DataContract]
    public class GetStructureTypeMethodArgs : MethodArgs
    {
        [DataMember]
        public String Description { get; set; }
        [DataMember]
        public StructureTypeRole? StructureTypeRole { get; set; }
    }

    [DataContract]
    public class GetInstrumentsMethodArgs : MethodArgs
    {
        /// <summary>
        /// IncludeInactive is already false by default, so the assignment only restates it.
        /// </summary>
        public GetInstrumentsMethodArgs()
            : base()
        {
            this.IncludeInactive = false;
        }

        [DataMember]
        public bool IncludeInactive { get; set; }
        [DataMember]
        public string CommercialIDDescription { get; set; }
        [DataMember]
        public string InstrumentClass { get; set; }
        [DataMember]
        public string InstrumentModel { get; set; }
        [DataMember]
        public string CustomerInstrumentID { get; set; }
        [DataMember]
        public string ConfigurationName { get; set; }
    }

    /// <summary>
    /// Carries no members of its own; only what MethodArgs defines is sent.
    /// </summary>
    [DataContract]
    public class GetMetadataMethodArgs : MethodArgs
    {
    }

    [DataContract]
    public class GetSecurablesMethodArgs : MethodArgs
    {
        /// <summary>
        /// Same explicit Unknown default as GetActivityVersionsMethodArgs, with the same caveat for
        /// deserialized instances.
        /// </summary>
        public GetSecurablesMethodArgs() 
        {
            ApplicationScope = SoftwareType.Unknown;
        }

        [DataMember]
        public SoftwareType ApplicationScope { get; set; }
        [DataMember]
        public SecurableType Type { get; set; }
        [DataMember]
        public Boolean IsActive { get; set; }
    }

    [DataContract]
    public class GetSystemConfigMethodArgs : MethodArgs
    {
        [DataMember]
        public Instrument Instrument { get; set; }
        /// <summary>
        /// Plain int, so an unset DBID is 0, whereas ImportEventParmsMethodArgs and
        /// SaveDbMethodArgs use int? so that null can be told apart from 0.
        /// </summary>
        [DataMember]
        public int DBID { get; set; }
    }

    [DataContract]
    public class ImportEventParmsMethodArgs : MethodArgs
    {
        [DataMember]
        public bool DeleteWorkingCopy { get; set; }
        [DataMember]
        public Instrument Instrument { get; set; }
        [DataMember]
        public int? Dbid { get; set; }
    }

    [DataContract]
    public class ImportAlarmsMethodArgs : MethodArgs
    {
        [DataMember]
        public bool DeleteWorkingCopy { get; set; }
    }

    [DataContract]
    public class ImportDsPackageMethodArgs : MethodArgs
    {
        [DataMember]
        public bool DeleteWorkingCopy { get; set; }
        [DataMember]
        public Instrument Instrument { get; set; }
    }

    [DataContract]
    public class SaveElementPropertiesMethodArgs : MethodArgs
    {
        public SaveElementPropertiesMethodArgs() { }
        
        /// <summary>
        /// Convenience overload; the parameterless one leaves AddNewDataOnly false.
        /// </summary>
        public SaveElementPropertiesMethodArgs(bool addNewDataOnly)
        {
            this.AddNewDataOnly = addNewDataOnly;
        }

        [DataMember]
        public bool AddNewDataOnly { get; set; }
    }

    [DataContract]
    public class SaveFileMethodArgs : MethodArgs
    {
        [DataMember]
        public bool ReplaceIfExists { get; set; }
        [DataMember]
        public string Subfolder { get; set; }
    }

    [DataContract]
    public class SaveInstrumentEventsMethodArgs: MethodArgs
    {
        public SaveInstrumentEventsMethodArgs()
            : base()
        {
            // Restates the bool default; a deserialized instance that lacks this member also ends
            // up false.
            this.SkipUnknownProperties = false;
        }

        [DataMember]
        public bool SkipUnknownProperties { get; set; }
    }

    [DataContract]
    public class SaveItemMethodArgs : MethodArgs
    {
        [DataMember]
        public DSID ActivityExecutionID { get; set; }
    }

    /// <summary>
    /// Uses public fields throughout, and several sources are identified by a long ID paired with a
    /// Guid. These value-type members are never null, so a member that was not sent arrives as its
    /// type's default value.
    /// </summary>
    [DataContract]
    public class SaveItemStatusHistoryArgs : MethodArgs
    {
        [DataMember]
        public long ItemID;

        [DataMember]
        public Guid ItemGuid;

        [DataMember]
        public ItemStatus ItemStatus;

        [DataMember]
        public DateTimeOffset StatusDtm;

        [DataMember]
        public long AgentID;

        [DataMember]
        public string Instrument;

        [DataMember]
        public int ActivityExecID;

        [DataMember]
        public long SourceActivityExecID;

        [DataMember]
        public Guid SourceActivityExecGuid;

        [DataMember]
        public long SourceItemID;

        [DataMember]
        public Guid SourceItemGuid;

        [DataMember]
        public LamellaStatus LamellaStatus;

        [DataMember]
        public long FromFileID;

        [DataMember]
        public string SourceRootActivityName;
    }

    [DataContract]
    public class SaveDbMethodArgs : MethodArgs
    {
        /// <summary>
        /// Dbid and DbGuid are nullable, so an absent identifier is null rather than a default
        /// number or Guid.
        /// </summary>
        [DataMember]
        public int? Dbid;

        [DataMember]
        public Guid? DbGuid;

        [DataMember]
        public string DsServiceInstance;

        [DataMember]
        public string DbInstance;

        [DataMember]
        public string FriendlyName;

        [DataMember]
        public string ToolType;
    }

    [DataContract]
    public class GetEventParmsByApertureVoltageMethodArgs : MethodArgs
    {
        [DataMember]
        public int? Dbid;
    }

    /// <summary>
    /// Parameters for saving instrument metadata.
    /// </summary>
    [DataContract]
    public class SaveMetadataMethodArgs : MethodArgs
    {
        /// <summary>
        /// Security context ID to apply to the saved records.
        /// </summary>
        [DataMember]
        public Int64? SecurityContextID { get; set; }
    }

    [DataContract]
    public class SaveMetrologySessionMethodArgs : MethodArgs
    {
        [DataMember]
        public MetrologySessionUpdateVisibilityType UpdateVisibilityType { get; set; }

        [DataMember]
        public DSID ForFileID { get; set; }
    }

    [DataContract]
    public class SaveSiteListMethodArgs : MethodArgs
    {
        // whether to merge locations if the same location exists in DB
        // if true, merge, update db
        // otherwise overwrite
        [DataMember]
        public bool MergeLocations { get; set; }
    }

    [DataContract]
    public class SearchActivityExecutionsMethodArgs : MethodArgs
    {
        /// <summary>
        /// Defaults IncludeLocationCollection to true. DataContractSerializer does not run
        /// constructors, so a deserialized request without this member gets false, not true.
        /// </summary>
        public SearchActivityExecutionsMethodArgs()
        {
            IncludeLocationCollection = true;
        }
        [DataMember]
        public bool IncludeLocationCollection { get; set; }
    }

    [DataContract]
    /// <summary>
    ///  Method args for site search
    /// </summary>
    public class SiteSearchMethodArgs : MethodArgs
    {
        [DataMember]
        public string LocationName { get; set; }
        /// <summary>
        /// OffsetX and OffsetY are nullable, so null is distinct from a zero offset.
        /// </summary>
        [DataMember]
        public double? OffsetX { get; set; }
        [DataMember]
        public double? OffsetY { get; set; }
        [DataMember]
        public string BinaryOffsetX { get; set; }
        [DataMember]
        public string BinaryOffsetY { get; set; }
        [DataMember]
        public List<String> SelectedTags { get; set; }
        [DataMember]
        public Boolean MatchAllTags { get; set; }
        [DataMember]
        public Boolean InvertTagsFilter { get; set; }
        [DataMember]
        public List<DSID> SiteActivityExecIDs { get; set; }
    }


    [DataContract]
    /// <summary>
    /// method args for throwing exceptions
    /// </summary>
    public class ThrowDSExceptionMethodArgs : MethodArgs
    {
        /// <summary>
        /// Defaults the type name to the string DSException and Severity to Error; both can be
        /// overwritten before the arguments are sent.
        /// </summary>
        public ThrowDSExceptionMethodArgs()
        {
            ExceptionTypeName = "DSException";
            Severity = DSExceptionSeverity.Error;
        }

        [DataMember]
        public string ExceptionTypeName { get; set; }
        [DataMember]
        public DSExceptionSeverity Severity { get; set; }
    }

    [DataContract]
    public class DrilldownMethodArgs : MethodArgs
    {
        /// <summary>
        /// Defaults DrilldownType to JobName for instances built in code.
        /// </summary>
        public DrilldownMethodArgs()
            : base()
        {
            this.DrilldownType = DrilldownType.JobName;
        }

        [DataMember]
        public DrilldownType DrilldownType { get; set; }

        [DataMember]
        public IdentifierType? DrilldownLabelType { get; set; }

        [DataMember]
        public string MatchingLabelXml { get; set; }

        [DataMember]
        public String JobName { get; set; }

        [DataMember]
        public String GridID { get; set; }

        [DataMember]
        public String RecipeName { get; set; }

        /// <summary>
        /// Nullable here, unlike the MinValue convention in GetErrorNotificationsMethodArgs, so an
        /// unset bound is null.
        /// </summary>
        [DataMember]
        public DateTimeOffset? StartDate { get; set; }

        [DataMember]
        public DateTimeOffset? EndDate { get; set; }

        [DataMember]
        public List<int> SelectedDbids { get; set; }

    }

    [DataContract]
    public class TrackingSummaryMethodArgs : MethodArgs
    {
        [DataMember]
        public string TrackingID { get; set; }

        /// <summary>
        /// Status is a non-nullable enum, so it always has a value, the enum's default when not
        /// set.
        /// </summary>
        [DataMember]
        public ActivityExecStatus Status { get; set; }

        /// <summary>
        /// These virtual members let subclasses override get or set behaviour.
        /// DataContractSerializer orders members without an Order value alphabetically, so
        /// declaring EndDate before StartDate has no effect on the wire.
        /// </summary>
        [DataMember]
        public virtual DateTimeOffset? EndDate { get; set; }
        
        [DataMember]
        public virtual DateTimeOffset? StartDate { get; set; }

        [DataMember]
        public List<int> SelectedDbids { get; set; }

        [DataMember]
        public virtual String LotID { get; set; }

        [DataMember]
        public virtual String WaferID { get; set; }

        [DataMember]
        public virtual String DieID { get; set; }

        [DataMember]
        public virtual String GridID { get; set; }

        [DataMember]
        public virtual String SampleID { get; set; }
    }

    [DataContract]
    public class SaveTemLinkXmlMethodArgs : MethodArgs
    {
        [DataMember]
        public string FilePath { get; set; }
    }

    [DataContract]
    public class UpdateInstrumentMethodArgs : MethodArgs
    {
        /// <summary>
        /// Nullable, so null, true and false are three distinct values.
        /// </summary>
        [DataMember]
        public bool? IsActive { get; set; }
    }

    [DataContract]
    public class ToolReadinessMethodArgs : MethodArgs
    {
        /// <summary>
        /// Nullable; null when no start time is set.
        /// </summary>
        [DataMember]
        public DateTimeOffset? StartedDtm { get; set; }
    }

    /// <summary>
    /// Method Parns for getting/using a specific use case version
    /// </summary>
    [DataContract]
    public class UseCaseVersionMethodArgs : MethodArgs
    {
        /// <summary>
        /// The use case Version ID
        /// </summary>
        [DataMember]
        public int UseCaseVersionID { get; set; }
    }

    /// <summary>
    /// Method args for the GetSpearData method.
    /// </summary>
    [DataContract]
    public class GetSpearDataMethodArgs : MethodArgs
    {
        /// <summary>
        /// A plain bool, false unless set.
        /// </summary>
        [DataMember]
        public bool IncludeEnabledSourceToolsOnly { get; set; }
    }
}
