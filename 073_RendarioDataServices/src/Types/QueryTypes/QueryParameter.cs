/*
 * Defines one small data-contract class for each named query parameter. Each class fixes a name
 * string and a numeric id in its constructor and inherits everything else from a typed base:
 * StringParameter, DSIDParameter, FloatParameter, DatetimeParameter, IntParameter,
 * BooleanParameter, IdentifyingNumberParameter, XmlParameter or DSCollectionParameter. No class
 * adds fields, properties or methods, so the base class alone decides what kind of value a
 * parameter holds, while _name and _id identify it. The 81 classes take the ids 172 to 252 in
 * declaration order, one each, with no gap and no repeat.
 */
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Runtime.Serialization;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// The attribute makes this subclass a data contract of its own, so DataContractSerializer
    /// treats it as a distinct type. It declares no DataMember of its own, so the data written for
    /// it is only what the base contract declares.
    /// </summary>
    [DataContractAttribute()]
    public class RecipeActivityExecIDParameter : IdentifyingNumberParameter
    {

        /// <summary>
        /// C# runs the base constructor before this body, so these two assignments replace any
        /// _name or _id the base may have set. DataContractSerializer builds objects without
        /// calling constructors, so on a deserialized instance these lines do not run, and the
        /// fields hold only what the base contract restores.
        /// </summary>
        public RecipeActivityExecIDParameter()
        {
            // The name is the class name without its Parameter suffix. It is a string literal, so
            // renaming the class leaves the stored name unchanged.
            this._name = "RecipeActivityExecID";
            // Ids in this file begin here at 172 and rise by one per class. For example,
            // FileInsertedDtm is 173, RecipeName is 174, and the last class,
            // LatestStatusLowerBoundDtm, is 252.
            this._id = 172;
        }
    }

    [DataContractAttribute()]
    public class FileInsertedDtmParameter : DatetimeParameter
    {

        /// <summary>
        /// A DatetimeParameter subclass: only its name and id 173 separate it from the other
        /// date-time parameters in this file, such as LatestStatusDtm at 211 and StartedDtm at 234.
        /// </summary>
        public FileInsertedDtmParameter()
        {
            this._name = "FileInsertedDtm";
            this._id = 173;
        }
    }

    [DataContractAttribute()]
    public class RecipeNameParameter : StringParameter
    {

        public RecipeNameParameter()
        {
            this._name = "RecipeName";
            this._id = 174;
        }
    }

    /// <summary>
    /// ItemID derives from DSIDParameter, while RecipeActivityExecID above derives from
    /// IdentifyingNumberParameter. Both names end in ID, so the value type a parameter holds cannot
    /// be inferred from its name, only from its base class.
    /// </summary>
    [DataContractAttribute()]
    public class ItemIDParameter : DSIDParameter
    {

        public ItemIDParameter()
        {
            this._name = "ItemID";
            this._id = 175;
        }
    }

    [DataContractAttribute()]
    public class BatchIDParameter : StringParameter
    {

        public BatchIDParameter()
        {
            this._name = "BatchID";
            this._id = 176;
        }
    }

    [DataContractAttribute()]
    public class SiteLocationNameParameter : StringParameter
    {

        public SiteLocationNameParameter()
        {
            this._name = "SiteLocationName";
            this._id = 177;
        }
    }

    /// <summary>
    /// SiteLocationOffsetX (178) and SiteLocationOffsetY (179) are two separate FloatParameter
    /// classes that differ only in name and id. Neither refers to the other.
    /// </summary>
    [DataContractAttribute()]
    public class SiteLocationOffsetXParameter : FloatParameter
    {

        public SiteLocationOffsetXParameter()
        {
            this._name = "SiteLocationOffsetX";
            this._id = 178;
        }
    }

    [DataContractAttribute()]
    public class SiteLocationOffsetYParameter : FloatParameter
    {

        public SiteLocationOffsetYParameter()
        {
            this._name = "SiteLocationOffsetY";
            this._id = 179;
        }
    }

    [DataContractAttribute()]
    public class AgentIDParameter : DSIDParameter
    {

        public AgentIDParameter()
        {
            this._name = "AgentID";
            this._id = 180;
        }
    }

    [DataContractAttribute()]
    public class AgentTypeIDParameter : IdentifyingNumberParameter
    {

        public AgentTypeIDParameter()
        {
            this._name = "AgentTypeID";
            this._id = 181;
        }
    }

    [DataContractAttribute()]
    public class LoginNameParameter : StringParameter
    {

        public LoginNameParameter()
        {
            this._name = "LoginName";
            this._id = 182;
        }
    }

    /// <summary>
    /// IsActive (183) and IsSystem (184) use BooleanParameter. Several other on/off-sounding names
    /// further down derive from IntParameter or StringParameter instead.
    /// </summary>
    [DataContractAttribute()]
    public class IsActiveParameter : BooleanParameter
    {

        public IsActiveParameter()
        {
            this._name = "IsActive";
            this._id = 183;
        }
    }

    [DataContractAttribute()]
    public class IsSystemParameter : BooleanParameter
    {

        public IsSystemParameter()
        {
            this._name = "IsSystem";
            this._id = 184;
        }
    }

    [DataContractAttribute()]
    public class FirstNameParameter : StringParameter
    {

        public FirstNameParameter()
        {
            this._name = "FirstName";
            this._id = 185;
        }
    }

    [DataContractAttribute()]
    public class LastNameParameter : StringParameter
    {

        public LastNameParameter()
        {
            this._name = "LastName";
            this._id = 186;
        }
    }

    [DataContractAttribute()]
    public class RoleIDParameter : DSIDParameter
    {

        public RoleIDParameter()
        {
            this._name = "RoleID";
            this._id = 187;
        }
    }

    [DataContractAttribute()]
    public class RoleNameParameter : StringParameter
    {

        public RoleNameParameter()
        {
            this._name = "RoleName";
            this._id = 188;
        }
    }

    [DataContractAttribute()]
    public class InputElementIDParameter : DSIDParameter
    {

        public InputElementIDParameter()
        {
            this._name = "InputElementID";
            this._id = 189;
        }
    }

    [DataContractAttribute()]
    public class ActivityExecTypeIDParameter : IdentifyingNumberParameter
    {

        public ActivityExecTypeIDParameter()
        {
            this._name = "ActivityExecTypeID";
            this._id = 190;
        }
    }

    [DataContractAttribute()]
    public class SecurableIDParameter : IdentifyingNumberParameter
    {

        public SecurableIDParameter()
        {
            this._name = "SecurableID";
            this._id = 191;
        }
    }

    /// <summary>
    /// XParameter, YParameter and ZParameter take the consecutive ids 192, 193 and 194. All three
    /// use FloatParameter, as do Rotation (195), TiltAlpha (196) and TiltBeta (197) after them.
    /// </summary>
    [DataContractAttribute()]
    public class XParameter : FloatParameter
    {

        public XParameter()
        {
            this._name = "X";
            this._id = 192;
        }
    }

    [DataContractAttribute()]
    public class YParameter : FloatParameter
    {

        public YParameter()
        {
            this._name = "Y";
            this._id = 193;
        }
    }

    [DataContractAttribute()]
    public class ZParameter : FloatParameter
    {

        public ZParameter()
        {
            this._name = "Z";
            this._id = 194;
        }
    }

    [DataContractAttribute()]
    public class RotationParameter : FloatParameter
    {

        public RotationParameter()
        {
            this._name = "Rotation";
            this._id = 195;
        }
    }

    [DataContractAttribute()]
    public class TiltAlphaParameter : FloatParameter
    {

        public TiltAlphaParameter()
        {
            this._name = "TiltAlpha";
            this._id = 196;
        }
    }

    [DataContractAttribute()]
    public class TiltBetaParameter : FloatParameter
    {

        public TiltBetaParameter()
        {
            this._name = "TiltBeta";
            this._id = 197;
        }
    }

    /// <summary>
    /// Although its name ends in List, this class derives from StringParameter, so its value is a
    /// single string of whatever form StringParameter holds. Other list-named parameters here use
    /// DSCollectionParameter or XmlParameter instead.
    /// </summary>
    [DataContractAttribute()]
    public class RecipeActivityExecIDListParameter : StringParameter
    {

        public RecipeActivityExecIDListParameter()
        {
            this._name = "RecipeActivityExecIDList";
            this._id = 198;
        }
    }

    /// <summary>
    /// TopN (199) is an IntParameter. Its value type and any range come entirely from that base,
    /// because nothing here constrains it.
    /// </summary>
    [DataContractAttribute()]
    public class TopNParameter : IntParameter
    {

        public TopNParameter()
        {
            this._name = "TopN";
            this._id = 199;
        }
    }

    [DataContractAttribute()]
    public class FilterAgentIDParameter : DSIDParameter
    {

        public FilterAgentIDParameter()
        {
            this._name = "FilterAgentID";
            this._id = 200;
        }
    }

    [DataContractAttribute()]
    public class ProcessSiteListIDParameter : DSIDParameter
    {

        public ProcessSiteListIDParameter()
        {
            this._name = "ProcessSiteListID";
            this._id = 201;
        }
    }

    [DataContractAttribute()]
    public class AlignmentSiteListIDParameter : DSIDParameter
    {

        public AlignmentSiteListIDParameter()
        {
            this._name = "AlignmentSiteListID";
            this._id = 202;
        }
    }

    /// <summary>
    /// IncludeAggregates reads like a flag but derives from StringParameter, so its value is held
    /// as a string, not as a BooleanParameter value.
    /// </summary>
    [DataContractAttribute()]
    public class IncludeAggregatesParameter : StringParameter
    {

        public IncludeAggregatesParameter()
        {
            this._name = "IncludeAggregates";
            this._id = 203;
        }
    }

    [DataContractAttribute()]
    public class ProcessRoleIDParameter : IdentifyingNumberParameter
    {

        public ProcessRoleIDParameter()
        {
            this._name = "ProcessRoleID";
            this._id = 204;
        }
    }

    [DataContractAttribute()]
    public class CachedFileIDParameter : DSIDParameter
    {

        public CachedFileIDParameter()
        {
            this._name = "CachedFileID";
            this._id = 205;
        }
    }

    [DataContractAttribute()]
    public class RootActivityTypeIDParameter : IntParameter
    {

        public RootActivityTypeIDParameter()
        {
            this._name = "RootActivityTypeID";
            this._id = 206;
        }
    }

    [DataContractAttribute()]
    public class ElementGroupIDParameter : DSIDParameter
    {

        public ElementGroupIDParameter()
        {
            this._name = "ElementGroupID";
            this._id = 207;
        }
    }

    /// <summary>
    /// DBID (208) is an IntParameter, while DBIDList further down (223) is a StringParameter. The
    /// single and list forms of this name do not share a base class.
    /// </summary>
    [DataContractAttribute()]
    public class DBIDParameter : IntParameter
    {

        public DBIDParameter()
        {
            this._name = "DBID";
            this._id = 208;
        }
    }

    [DataContractAttribute()]
    public class SampleIDParameter : StringParameter
    {

        public SampleIDParameter()
        {
            this._name = "SampleID";
            this._id = 209;
        }
    }

    [DataContractAttribute()]
    public class DieIDParameter : StringParameter
    {

        public DieIDParameter()
        {
            this._name = "DieID";
            this._id = 210;
        }
    }

    [DataContractAttribute()]
    public class LatestStatusDtmParameter : DatetimeParameter
    {

        public LatestStatusDtmParameter()
        {
            this._name = "LatestStatusDtm";
            this._id = 211;
        }
    }

    [DataContractAttribute()]
    public class JobActivityExecIDParameter : IdentifyingNumberParameter
    {

        public JobActivityExecIDParameter()
        {
            this._name = "JobActivityExecID";
            this._id = 212;
        }
    }

    [DataContractAttribute()]
    public class CreatedOrStatusStartDtmParameter : DatetimeParameter
    {

        /// <summary>
        /// CreatedOrStatusStartDtm (213) and CreatedOrStatusEndDtm (214) are consecutive
        /// DatetimeParameter classes. No code here links them or checks that one comes before the
        /// other.
        /// </summary>
        public CreatedOrStatusStartDtmParameter()
        {
            this._name = "CreatedOrStatusStartDtm";
            this._id = 213;
        }
    }

    [DataContractAttribute()]
    public class CreatedOrStatusEndDtmParameter : DatetimeParameter
    {

        public CreatedOrStatusEndDtmParameter()
        {
            this._name = "CreatedOrStatusEndDtm";
            this._id = 214;
        }
    }

    [DataContractAttribute()]
    public class SecondsParameter : IntParameter
    {

        public SecondsParameter()
        {
            this._name = "Seconds";
            this._id = 215;
        }
    }

    [DataContractAttribute()]
    public class UpdCacheParameter : StringParameter
    {

        public UpdCacheParameter()
        {
            this._name = "UpdCache";
            this._id = 216;
        }
    }

    [DataContractAttribute()]
    public class SelectedTagsParameter : StringParameter
    {

        public SelectedTagsParameter()
        {
            this._name = "SelectedTags";
            this._id = 217;
        }
    }

    [DataContractAttribute()]
    public class MatchAllTagsParameter : IntParameter
    {

        /// <summary>
        /// MatchAllTags (218) and InvertTagsFilter (219) derive from IntParameter, not
        /// BooleanParameter, so their values are integers as IntParameter defines them.
        /// SelectedTags (217), just above, is a StringParameter.
        /// </summary>
        public MatchAllTagsParameter()
        {
            this._name = "MatchAllTags";
            this._id = 218;
        }
    }

    [DataContractAttribute()]
    public class InvertTagsFilterParameter : IntParameter
    {

        public InvertTagsFilterParameter()
        {
            this._name = "InvertTagsFilter";
            this._id = 219;
        }
    }

    [DataContractAttribute()]
    public class GridIDParameter : StringParameter
    {

        public GridIDParameter()
        {
            this._name = "GridID";
            this._id = 220;
        }
    }

    [DataContractAttribute()]
    public class SysConfigScopeIDParameter : DSIDParameter
    {

        public SysConfigScopeIDParameter()
        {
            this._name = "SysConfigScopeID";
            this._id = 221;
        }
    }

    [DataContractAttribute()]
    public class FileIDListParameter : StringParameter
    {

        public FileIDListParameter()
        {
            this._name = "FileIDList";
            this._id = 222;
        }
    }

    [DataContractAttribute()]
    public class DBIDListParameter : StringParameter
    {

        public DBIDListParameter()
        {
            this._name = "DBIDList";
            this._id = 223;
        }
    }

    [DataContractAttribute()]
    public class TrackingIDParameter : StringParameter
    {

        public TrackingIDParameter()
        {
            this._name = "TrackingID";
            this._id = 224;
        }
    }

    [DataContractAttribute()]
    public class RootActivityExecTrackingIDParameter : StringParameter
    {

        public RootActivityExecTrackingIDParameter()
        {
            this._name = "RootActivityExecTrackingID";
            this._id = 225;
        }
    }

    [DataContractAttribute()]
    public class JobNameParameter : StringParameter
    {

        public JobNameParameter()
        {
            this._name = "JobName";
            this._id = 226;
        }
    }

    [DataContractAttribute()]
    public class IncludeMinimalDataParameter : IntParameter
    {

        public IncludeMinimalDataParameter()
        {
            this._name = "IncludeMinimalData";
            this._id = 227;
        }
    }

    [DataContractAttribute()]
    public class ActivityPropertyTypeListParameter : DSCollectionParameter
    {

        /// <summary>
        /// ActivityPropertyTypeList (228) is the first DSCollectionParameter subclass in this file.
        /// EventPropertyTypeList (229), BeforeActivityUniqueNames (231), AfterActivityUniqueNames
        /// (232) and InstrumentList (249) use the same base.
        /// </summary>
        public ActivityPropertyTypeListParameter()
        {
            this._name = "ActivityPropertyTypeList";
            this._id = 228;
        }
    }

    [DataContractAttribute()]
    public class EventPropertyTypeListParameter : DSCollectionParameter
    {

        public EventPropertyTypeListParameter()
        {
            this._name = "EventPropertyTypeList";
            this._id = 229;
        }
    }

    [DataContractAttribute()]
    public class IncludeAllFailuresParameter : BooleanParameter
    {

        public IncludeAllFailuresParameter()
        {
            this._name = "IncludeAllFailures";
            this._id = 230;
        }
    }

    [DataContractAttribute()]
    public class BeforeActivityUniqueNamesParameter : DSCollectionParameter
    {

        public BeforeActivityUniqueNamesParameter()
        {
            this._name = "BeforeActivityUniqueNames";
            this._id = 231;
        }
    }

    [DataContractAttribute()]
    public class AfterActivityUniqueNamesParameter : DSCollectionParameter
    {

        public AfterActivityUniqueNamesParameter()
        {
            this._name = "AfterActivityUniqueNames";
            this._id = 232;
        }
    }

    [DataContractAttribute()]
    public class SlotMapXmlParameter : XmlParameter
    {

        /// <summary>
        /// SlotMapXml (233) is the first XmlParameter subclass in this file.
        /// EventPropertyTypeIDList (248) and InstrumentIDList (251) are the only other ones.
        /// </summary>
        public SlotMapXmlParameter()
        {
            this._name = "SlotMapXml";
            this._id = 233;
        }
    }

    [DataContractAttribute()]
    public class StartedDtmParameter : DatetimeParameter
    {

        public StartedDtmParameter()
        {
            this._name = "StartedDtm";
            this._id = 234;
        }
    }

    [DataContractAttribute()]
    public class ExcludeSiteActivitiesParameter : IntParameter
    {

        /// <summary>
        /// ExcludeSiteActivities (235) begins a run of five IntParameter classes, ending with
        /// ExcludeSampleImages (239). They differ only in name and id.
        /// </summary>
        public ExcludeSiteActivitiesParameter()
        {
            this._name = "ExcludeSiteActivities";
            this._id = 235;
        }
    }

    [DataContractAttribute()]
    public class ExcludeRecipeActivitiesParameter : IntParameter
    {

        public ExcludeRecipeActivitiesParameter()
        {
            this._name = "ExcludeRecipeActivities";
            this._id = 236;
        }
    }

    [DataContractAttribute()]
    public class ExcludeJobActivitiesParameter : IntParameter
    {

        public ExcludeJobActivitiesParameter()
        {
            this._name = "ExcludeJobActivities";
            this._id = 237;
        }
    }

    [DataContractAttribute()]
    public class ExcludeChildSampleIDsParameter : IntParameter
    {

        public ExcludeChildSampleIDsParameter()
        {
            this._name = "ExcludeChildSampleIDs";
            this._id = 238;
        }
    }

    [DataContractAttribute()]
    public class ExcludeSampleImagesParameter : IntParameter
    {

        public ExcludeSampleImagesParameter()
        {
            this._name = "ExcludeSampleImages";
            this._id = 239;
        }
    }

    [DataContractAttribute()]
    public class IsTopPerToolParameter : StringParameter
    {

        /// <summary>
        /// IsTopPerTool (240) derives from StringParameter, unlike the BooleanParameter classes
        /// IsActive and IsSystem that share the Is prefix.
        /// </summary>
        public IsTopPerToolParameter()
        {
            this._name = "IsTopPerTool";
            this._id = 240;
        }
    }

    [DataContractAttribute()]
    public class ProcessRoleIDListParameter : StringParameter
    {

        /// <summary>
        /// ProcessRoleIDList (241) and ActivityTypeIDList (242) are list names with StringParameter
        /// bases. The single ProcessRoleID (204) uses IdentifyingNumberParameter.
        /// </summary>
        public ProcessRoleIDListParameter()
        {
            this._name = "ProcessRoleIDList";
            this._id = 241;
        }
    }

    [DataContractAttribute()]
    public class ActivityTypeIDListParameter : StringParameter
    {

        public ActivityTypeIDListParameter()
        {
            this._name = "ActivityTypeIDList";
            this._id = 242;
        }
    }

    [DataContractAttribute()]
    public class IncludeAllParameter : BooleanParameter
    {

        /// <summary>
        /// IncludeAll (243) and LatestOnly (244) are BooleanParameter subclasses.
        /// IncludeAllFailures (230), earlier in the file, uses the same base.
        /// </summary>
        public IncludeAllParameter()
        {
            this._name = "IncludeAll";
            this._id = 243;
        }
    }

    [DataContractAttribute()]
    public class LatestOnlyParameter : BooleanParameter
    {

        public LatestOnlyParameter()
        {
            this._name = "LatestOnly";
            this._id = 244;
        }
    }

    [DataContractAttribute()]
    public class StartDtmParameter : DatetimeParameter
    {

        /// <summary>
        /// StartDtm (245) and EndDtm (246) are separate classes from CreatedOrStatusStartDtm and
        /// CreatedOrStatusEndDtm. Each has its own name and id, so one pair is never taken for the
        /// other.
        /// </summary>
        public StartDtmParameter()
        {
            this._name = "StartDtm";
            this._id = 245;
        }
    }

    [DataContractAttribute()]
    public class EndDtmParameter : DatetimeParameter
    {

        public EndDtmParameter()
        {
            this._name = "EndDtm";
            this._id = 246;
        }
    }

    [DataContractAttribute()]
    public class EventPropertyTypeIDParameter : IntParameter
    {

        /// <summary>
        /// EventPropertyTypeID (247) is an IntParameter, while EventPropertyTypeIDList (248) is an
        /// XmlParameter and EventPropertyTypeList (229) is a DSCollectionParameter. The three
        /// related names have three different bases.
        /// </summary>
        public EventPropertyTypeIDParameter()
        {
            this._name = "EventPropertyTypeID";
            this._id = 247;
        }
    }

    [DataContractAttribute()]
    public class EventPropertyTypeIDListParameter : XmlParameter
    {

        public EventPropertyTypeIDListParameter()
        {
            this._name = "EventPropertyTypeIDList";
            this._id = 248;
        }
    }

    [DataContractAttribute()]
    public class InstrumentListParameter : DSCollectionParameter
    {

        /// <summary>
        /// InstrumentList (249), InstrumentID (250) and InstrumentIDList (251) share one name stem
        /// but derive from DSCollectionParameter, IntParameter and XmlParameter respectively.
        /// </summary>
        public InstrumentListParameter()
        {
            this._name = "InstrumentList";
            this._id = 249;
        }
    }

    [DataContractAttribute()]
    public class InstrumentIDParameter : IntParameter
    {

        public InstrumentIDParameter()
        {
            this._name = "InstrumentID";
            this._id = 250;
        }
    }

    [DataContractAttribute()]
    public class InstrumentIDListParameter : XmlParameter
    {

        public InstrumentIDListParameter()
        {
            this._name = "InstrumentIDList";
            this._id = 251;
        }
    }

    [DataContractAttribute()]
    public class LatestStatusLowerBoundDtmParameter : DatetimeParameter
    {

        /// <summary>
        /// LatestStatusLowerBoundDtm takes id 252, the highest in this file and the last of the
        /// unbroken run that starts at 172.
        /// </summary>
        public LatestStatusLowerBoundDtmParameter()
        {
            this._name = "LatestStatusLowerBoundDtm";
            this._id = 252;
        }
    }
}
