namespace Rendario.DataServices
{
    #region XmlConsts ////////////////////////////////////////////////

    /// <summary>
    /// Contains structures to hold XML node names for
    /// serialization/deserializaiton.
    /// NOTE: any new nodenames used must be added here for serialization and to SchemaStrings.cs for SchemaType instances.
    /// </summary>
    internal struct XmlConsts
    {
        /// <summary>
        /// The default Description node name.
        /// </summary>
        public const string Desc = "Description";

        /// <summary>
        /// The guid name.
        /// </summary>
        public const string Guid = "Guid";
        /// <summary>
        /// The unique name.
        /// </summary>
        public const string UniqueName = "UniqueName";
        /// <summary>
        /// The path name.
        /// </summary>
        public const string Path = "Path";
        /// <summary>
        /// The activitynode name.
        /// </summary>
        public const string Activity = "Activity";
        /// <summary>
        /// The activity version node
        /// name
        /// </summary>
        public const string AVGuid = "ActivityVersionGuid";
        /// <summary>
        /// The label node name.
        /// </summary>
        public const string Label = "Label";
        /// <summary>
        /// The node name for the xml
        /// node in activity nodes.
        /// </summary>
        public const string NodePath = "Path";
        /// <summary>
        /// The type name of the object.
        /// </summary>
        public const string Type = "Type";
        /// <summary>
        /// The activity role name.
        /// </summary>
        public const string ReportingRole = "ReportingRole";
        /// <summary>
        /// Activities are named "Activities" for Sem.SiteExecution element serialization/deserialization
        /// </summary>
        public const string Activities = "Activities";
        /// <summary>
        ///	Must have Scope to uniquely identify System configurations in generic ds.pImportSysConfig.
        /// </summary>
        public const string ApplicationScope = "ApplicationScope";
        /// <summary>
        ///	sysconfigs for dsx apps
        /// </summary>
        public const string InstrumentRetainDays = "InstrumentRetainDays";
        /// <summary>
        ///	sysconfigs for dsx apps
        /// </summary>
        public const string CdsRetainDays = "CdsRetainDays";
    }

    #endregion XmlConsts ////////////////////////////////////////////////
}
