namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// The operator for a <see cref="Parameter"/>
	/// </summary>
	public enum Operator
	{
		/// <summary>
		/// Default Value
		/// </summary>
		Unknown,
		/// <summary>
		/// Operators are numbered by position, from Null at 1 to NotLike at 14. Equal is 3, InList
		/// is 9 and Like is 13. Because the number is what is sent, insert new operators only after
		/// NotLike so that no later value shifts.
		/// </summary>
		Null,
		NotNull,
		Equal,
		NotEqual,
		LessThan,
		GreaterThan,
		LessThanOrEqual,
		GreaterThanOrEqual,
		InList,
		NotInList,
		/// <summary>
		/// IsTrue is 11 and IsFalse is 12. Like the Null and NotNull pair at 1 and 2, each member
		/// sits next to its negation.
		/// </summary>
		IsTrue,
		IsFalse,
		Like,
		NotLike
	}

	/// <summary>
	/// Type of query known to the DSServer
	/// </summary>
	public enum QueryType
	{
		/// <summary>
		/// Default Value
		/// </summary>
		Unknown,
		/// <summary>
		/// Finds executions of an activity version.
		/// </summary>
		SearchActivityExecutions,
		/// <summary>
		/// Finds all activities of a DataSubjectArea.
		/// </summary>
		SearchActivityVersions,
		/// <summary>
		/// Finds files by parameters, returns the Xml.
		/// </summary>
		SearchDsFilesByActivityExecution,
		/// <summary>
		/// Finds files by parameters, returns the Xml as Xml.
		/// </summary>
		SearchDsFiles,
		/// <summary>
		/// Find Item.
		/// </summary>
		QueryItem,
		/// <summary>
		/// Finds files by parameters.
		/// </summary>
		SearchDsFilesByActivityExecutionIncludeThumbnails,
		/// <summary>
		/// Finds files by parameters.
		/// </summary>
		SearchDsFilesIncludeThumbnails,
		/// <summary>
		/// Locates results by activity type, structure and item type.
		/// </summary>
		SearchResultsByActivityExecution = 11,
		/// <summary>
		/// Returns item information by activity type, structure and item type.
		/// </summary>
		SearchItemsByActivityExecution,
		/// <summary>
		/// Query activity execution with option to include children.
		/// </summary>
		SearchActivityExecutionsIncludeChildren,
		/// <summary>
		/// Returns search results as xml for use with subtree controls.
		/// </summary>
		SearchActivityExecutionSubtree,
		/// <summary>
		/// Search for activity executions using item_id
		/// </summary>
		SearchActivityExecutionsWithItem,
		/// <summary>
		/// Return Metadata used by DigitalMicrograph by FileLocation and StructureVersion
		/// </summary>
		SearchMetadataByDsFile,
		/// <summary>
		/// Used by the Copy tool for DigitalMicrograph
		/// </summary>
		QueryDsFileWithRootActivityExecAndSample = 18,
		/// <summary>
		/// Used in the Copy Image Tool, involves Thumbnails and is Busted
		/// </summary>
		QueryDsFilesIncludeThumbnailByActivityExecution,
		/// <summary>
		/// Populates the TemLink150SiteList used in ChunkResultsViewer
		/// </summary>
		TemLink150SiteList,
		/// <summary>
		/// Used to search for a particular thumbnail
		/// </summary>
		QueryActivityExecPropertyByItemLocation,
		/// <summary>
		/// Used by the UI to show a slot or TemItem or something Related...
		/// </summary>
		QuerySiteLocationByItemActivityExec,
		/// <summary>
		/// Queries for a particular Agent in the system
		/// </summary>
		SearchAgents,
		/// <summary>
		/// Used to locate the latest metrology results for an activity execution for a set of sites
		/// </summary>
		SearchActivityExecutionsForMetrology,
		/// <summary>
		/// Used to find all of the functions and functionpoints a SystemIdentity has access to
		/// </summary>
		SearchSecurables,
		///<summary>
		///Used to find the most recent Metrology session based on a file ID having a particular value.
		///</summary>
		QueryActivityExecMetrologyByFile = 38,
		/// <summary>
		/// Polls the TemLink and returns information for each Site Showing slots etc
		/// </summary>
		TemLink150SiteListExt,
		/// <summary>
		/// Used to search for the most recent activity execution property for a given site (such as TransferStatus).
		/// </summary>
		QueryActivityExecLatestByNodeName,
		/// <summary>
		/// Used to query for Site Level Metrology in a recipe session
		/// </summary>
		RecipeSiteMetrology,
		/// <summary>
		/// Used to locate the most recent Site List content based on activity type and wafer lot.
		/// </summary>
		QuerySiteListLatestByActivityWaferLot,
		/// <summary>
		/// Used to find the most recent OME value from a file id.
		/// </summary>
		QueryActivityExecMetrologySessionByFile,
		///<summary>
		///Used to find item of type SAMPLE.
		///</summary>
		QuerySample,
		/// <summary>
		/// DO NOT USE THIS QUERY WITH LIVE DATA
		/// 
		/// This is used to test the handling of timed out queries that are properly marked as failures.
		/// </summary>
		TestDelaySeconds = 45,
		/// <summary>
		/// Queries System Config entries. Optionally allows for filtering by authentication Id, group membership, and
		/// switched Id.
		/// </summary>
		/// 
		/// <remarks>
		/// Regardless of the switched Id provided (if any), the ScopeSequenceContainer produced will pertain to
		/// the Authenticated_Id.
		/// </remarks>
		/// 
		/// <remarks>
		/// Read the comments for qry_system_config_6_get_scope_summary for information about how hardware and software
		/// config scopes are filtered.
		/// </remarks>
		QuerySysConfigScope = 46,
		/// <summary>
		/// Queries System Config entries. Optionally allows for filtering by authentication Id, group membership, and
		/// switched Id.  
		/// </summary>
		/// 
		/// <remarks>
		/// Regardless of the switched Id provided (if any), the ScopeSequenceContainer produced will pertain to
		/// the Authenticated_Id.
		/// </remarks>
		/// 
		/// <remarks>
		/// Read the comments for qry_system_config_6_get_scope_summary for information about how hardware and software
		/// config scopes are filtered.
		/// </remarks>
		QuerySysConfigScopeSummary = 47,
		/// <summary> Used by PSD to access Workflows and Workflow Steps (UNDER DEVELOPMENT)</summary>
		QueryWorkflowData = 49,
		/// <summary>
		/// Supplied List of Identifying numbers QUERY result unknown
		/// </summary>
		QuerySystemStatusForActivities = 50,
		/// <summary>
		/// Return all available event property types.
		/// </summary>
		QueryEventPropertyTypes = 51,
		/// <summary>
		/// Explicit anchors fix runs of implicit values above. SearchDsFilesIncludeThumbnails is 7,
		/// the run from 11 reaches SearchMetadataByDsFile at 16, and 18 carries on to
		/// SearchSecurables at 25. QueryActivityExecMetrologyByFile = 38 gives
		/// TemLink150SiteListExt 39 through QuerySample 44, just below TestDelaySeconds = 45.
		/// Inserting an unnumbered member inside one of those runs shifts the rest of that run.
		/// </summary>
		TemLink150SiteListMultiWafer = 52,
		/// <summary>
		/// No member here has 53 to 90, so QueryEventPropertySummary at 91 cannot be reached by
		/// counting on from 52.
		/// </summary>
		QueryEventPropertySummary = 91,
		/// <summary>
		/// QueryToolReadinessModules is 92, the highest number in this type. An unnumbered member
		/// appended after it would become 93.
		/// </summary>
		QueryToolReadinessModules = 92
	}
}
