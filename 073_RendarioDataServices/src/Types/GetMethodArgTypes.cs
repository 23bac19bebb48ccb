using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Base arguments structure 
    /// </summary>
    [DataContract]
    [KnownType(typeof(DeleteElementMethodArgs))]
    [KnownType(typeof(DeleteSystemConfigScopeMethodArgs))]
    [KnownType(typeof(DSPackageContentInfo.DSPackageContentType))]
    [KnownType(typeof(ElementGroupMethodArgs))]
    [KnownType(typeof(GetActivityVersionsMethodArgs))]
    [KnownType(typeof(GetAgentMethodArgs))]
    [KnownType(typeof(GetComputerMethodArgs))]
    [KnownType(typeof(GetSettingsMethodArgs))]
    [KnownType(typeof(GetErrorNotificationsMethodArgs))]
    [KnownType(typeof(GetEventParmsMethodArgs))]
    [KnownType(typeof(GetConfiguredDataExtractsMethodArgs))]
    [KnownType(typeof(GetDataPurgeMethodArgs))]
    [KnownType(typeof(GetErrorNotificationForExportMethodArgs))]
    [KnownType(typeof(GetFilesThumbnailsSitesMethodArgs))]
    [KnownType(typeof(GetInstrumentsMethodArgs))]
    [KnownType(typeof(GetMetadataMethodArgs))]
    [KnownType(typeof(GetSecurableMethodArgs))]
    [KnownType(typeof(GetSecurablesMethodArgs))]
    [KnownType(typeof(GetSystemConfigMethodArgs))]
    [KnownType(typeof(ImportAlarmsMethodArgs))]
    [KnownType(typeof(ImportDsPackageMethodArgs))]
    [KnownType(typeof(ImportEventParmsMethodArgs))]
    [KnownType(typeof(UpdateInstrumentMethodArgs))]
    [KnownType(typeof(SaveElementPropertiesMethodArgs))]
    [KnownType(typeof(SaveFileMethodArgs))]
    [KnownType(typeof(SaveInstrumentEventsMethodArgs))]
    [KnownType(typeof(SaveItemMethodArgs))]
    [KnownType(typeof(SaveMetadataMethodArgs))]
    [KnownType(typeof(SaveMetrologySessionMethodArgs))]
    [KnownType(typeof(SaveSiteListMethodArgs))]
    [KnownType(typeof(SaveTemLinkXmlMethodArgs))]
    [KnownType(typeof(SearchActivityExecutionsMethodArgs))]
    [KnownType(typeof(SiteSearchMethodArgs))]
    [KnownType(typeof(ThrowDSExceptionMethodArgs))]
    [KnownType(typeof(ThumbnailMethodArgs))]
    [KnownType(typeof(GetSampleSummaryMethodArgs))]
    [KnownType(typeof(TrackingIDWorkflowMethodArgs))]
    [KnownType(typeof(GetStructureTypeMethodArgs))]
    [KnownType(typeof(SaveDbMethodArgs))]
    [KnownType(typeof(GetEventParmsByApertureVoltageMethodArgs))]
    [KnownType(typeof(ToolReadinessMethodArgs))]
    [KnownType(typeof(UseCaseVersionMethodArgs))]
    [KnownType(typeof(GetEventParmsByDSIDMethodArgs))]
    [KnownType(typeof(GetSpearDataMethodArgs))]
    public class MethodArgs
    {
        /// <summary>
        /// Base of all method argument contracts. Each subclass sent as MethodArgs must appear in
        /// the KnownType list above, or serialization fails.
        /// </summary>
        [DataMember]
        public bool SuppressErrors { get; set; }
        [DataMember]
        public long? FilterByAgentID { get; set; }

        [DataMember]
        public Version Version { get; set; }


        /// <summary>
        /// Stamps the executing assembly version on every argument object. Any error is swallowed,
        /// so Version stays null then.
        /// </summary>
        public MethodArgs()
        {
            try
            {
                Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Base arguments for Element Group methods
    /// </summary>
    [DataContract]
    public class ElementGroupMethodArgs : MethodArgs
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DSID OwnerAgentID { get; set; }
    }

    [DataContract]
    public class ThumbnailMethodArgs : MethodArgs
    {
        /// <summary>
        /// The 128 default is a field initializer, which does not run during deserialization.
        /// Received objects take the sender's value, or 0 if it is missing.
        /// </summary>
        private int _thumbnailSize = 128;

        /// <summary>
        /// Gets or sets the size of the thumbnail (acts as the width when using a non-square image). Defaults to 128.
        /// </summary>
        [DataMember]
        public int ThumbnailSize
        {
            get { return _thumbnailSize; }
            set { _thumbnailSize = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include saved metrology ("snapshots") when generating the thumbnail image. Defaults to false.
        /// </summary>
        [DataMember]
        public bool IncludeMetrology { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to include user-created annotations when generating the thumbnail image. Defaults to false.
        /// </summary>
        [DataMember]
        public bool IncludeAnnotations { get; set; }

        /// <summary>
        /// Gets or sets the relative width of the thumbnail, as a percentage in the form of a double. Defaults to 0 (square image).
        /// </summary>
        /// <example> To crop the thumbnail image to 16:9 aspect, set ThumbnailSize = 256, PixelWidth = 16, and PixelHeight = 9
        /// </example>
        [DataMember]
        public double PixelWidth { get; set; }

        /// <summary>
        /// Gets or sets the relative height of the thumbnail, as a percentage in the form of a double. Defaults to 0 (square image).
        /// </summary>
        /// <example> To crop the thumbnail image to a 4:3 aspect, set ThumbnailSize = 128, PixelWidth = 4, and PixelHeight = 3
        /// </example>
        [DataMember]
        public double PixelHeight { get; set; }
    }
}
