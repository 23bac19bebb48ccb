/*
 * Supplies a second fixed list of name strings, again one compile-time constant per name with each
 * value identical to its identifier, so code can name each one through a checked identifier rather
 * than a loose literal. The text is copied into every use when that code is compiled, and the type
 * keeps no state.
 */
using System;

namespace Rendario.DataServices
{
	/// <summary>
	/// With only const members, the struct is read through its type name, as DbEntities.Element; an
	/// instance of it would carry no data.
	/// </summary>
	internal struct DbEntities
	{
		internal const String Activity = "Activity";
		internal const String ActivityExec = "ActivityExec";
		/// <summary>
		/// Underscored names such as ActivityExec_StatusHistory, File_ToDelete and
		/// Item_StatusHistory keep the underscore in the value, so each is a different string from
		/// the name before the underscore and never compares equal to it.
		/// </summary>
		internal const String ActivityExec_StatusHistory = "ActivityExec_StatusHistory";
		internal const String ActivityExecAlignFeature = "ActivityExecAlignFeature";
		internal const String ActivityExecAngle = "ActivityExecAngle";
		internal const String ActivityExecAnnotation = "ActivityExecAnnotation";
		internal const String ActivityExecDataOperation = "ActivityExecDataOperation";
		internal const String ActivityExecEdgeFinder = "ActivityExecEdgeFinder";
		internal const String ActivityExecExt = "ActivityExecExt";
		internal const String ActivityExecLine = "ActivityExecLine";
		internal const String ActivityExecLineFit = "ActivityExecLineFit";
		internal const String ActivityExecMatchImage = "ActivityExecMatchImage";
		internal const String ActivityExecPatterning = "ActivityExecPatterning";
		internal const String ActivityExecPolygon = "ActivityExecPolygon";
		internal const String ActivityExecRectangle = "ActivityExecRectangle";
		internal const String ActivityResult = "ActivityResult";
		internal const String ActivityVersion = "ActivityVersion";
		internal const String ActivityVersionNode = "ActivityVersionNode";
		internal const String Agent = "Agent";
		internal const String AgentPermission = "AgentPermission";
		internal const String AgentRole = "AgentRole";
		internal const String BeamControl = "BeamControl";
		internal const String CacheConfig = "CacheConfig";
		internal const String CdsFileSync = "CdsFileSync";
		internal const String CdsSyncLog = "CdsSyncLog";
		internal const String CdsTable = "CdsTable";
		internal const String CdsTableSync = "CdsTableSync";
		internal const String CdsVersion = "CdsVersion";
		internal const String Comment = "Comment";
		internal const String Computer = "Computer";
		/// <summary>
		/// DB is a whole value and also the first two letters of DBVersion; only a whole-string
		/// comparison keeps the two apart, and with the case-sensitive default a caller writing Db
		/// matches neither.
		/// </summary>
		internal const String DB = "DB";
		internal const String DBVersion = "DBVersion";
		internal const String Element = "Element";
		internal const String ElementDisplayProperties = "ElementDisplayProperties";
		internal const String ElementGroup = "ElementGroup";
		internal const String ElementIdentity = "ElementIdentity";
		internal const String ElementLabel = "ElementLabel";
		internal const String ElementLink = "ElementLink";
		internal const String ElementManualDelete = "ElementManualDelete";
		internal const String ElementProperty = "ElementProperty";
		internal const String ElementPropertyType = "ElementPropertyType";
		internal const String ElementPropertyTypeIdentity = "ElementPropertyTypeIdentity";
		internal const String ElementTag = "ElementTag";
		internal const String ElementTagManualDelete = "ElementTagManualDelete";
		internal const String ExternalAgent = "ExternalAgent";
		/// <summary>
		/// File and Path here are plain strings; within this struct those simple names refer to
		/// these constants, which matters only if code inside it ever needs a type of the same
		/// name.
		/// </summary>
		internal const String File = "File";
		internal const String File_ToDelete = "File_ToDelete";
		internal const String Instrument = "Instrument";
		internal const String Item = "Item";
		internal const String Item_StatusHistory = "Item_StatusHistory";
		internal const String ItemObservance = "ItemObservance";
		internal const String Location = "Location";
		internal const String Metadata = "Metadata";
		internal const String Path = "Path";
		internal const String PropertySet = "PropertySet";
		internal const String PurgeLog = "PurgeLog";
		internal const String PurgeSubjectArea = "PurgeSubjectArea";
		internal const String Query = "Query";
		internal const String QueryParameter = "QueryParameter";
		internal const String RetentionPolicy = "RetentionPolicy";
		internal const String Role = "Role";
		internal const String SampleHash = "SampleHash";
		internal const String SampleMap = "SampleMap";
		internal const String Securable = "Securable";
		internal const String SecurableIdentity = "SecurableIdentity";
		internal const String Session = "Session";
		internal const String SessionIdentity = "SessionIdentity";
		internal const String SettingValue = "SettingValue";
		internal const String SiteList = "SiteList";
		internal const String SoftwareInstance = "SoftwareInstance";
		internal const String StageMove = "StageMove";
		internal const String StructureType = "StructureType";
		internal const String Tag = "Tag";
		/// <summary>
		/// Each identifier is unique within the struct and each value repeats its identifier, so no
		/// two entries share a value.
		/// </summary>
		internal const String User = "User";
		internal const String WebClientInstance = "WebClientInstance";
	}
}
