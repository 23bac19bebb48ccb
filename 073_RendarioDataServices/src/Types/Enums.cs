namespace Rendario.DataServices.Types
{
	/// <summary>
	/// The Item Status
	/// </summary>
	public enum ItemStatus
	{
		/// <summary>
		/// Default Value
		/// </summary>
		Unknown,
		/// <summary>
		/// Item Created
		/// </summary>
		Created,
		/// <summary>
		/// Item Extracted
		/// </summary>
		Extracted,
		/// <summary>
		/// Item Placed
		/// </summary>
		Placed,
		/// <summary>
		/// Item Destroyed
		/// </summary>
		Destroyed
	}

	/// <summary>
	/// The item type, mostly applicable to samples and holders
	/// </summary>
	public enum ItemType
	{
		/// <summary>
		/// Default Value
		/// </summary>
		Unknown,
		/// <summary>
		/// TemLink model
		/// </summary>
		TemLink,
		/// <summary>
		/// 3mm Loading Station model E-beam
		/// </summary>
		NanocabLoadingStation,
		/// <summary>
		/// Transfer Gripper Base
		/// </summary>
		TransferGripperBase,
		/// <summary>
		/// NanoCab Model E-beam
		/// </summary>
		NanoCab,
		/// <summary>
		/// Generic Storage Container model E-beam
		/// </summary>
		StorageContainer,
		/// <summary>
		/// Standard Wafer Container model E-beam
		/// </summary>
		Cassette,
		/// <summary>
		/// TemLink Storage Container model E-beam
		/// </summary>
		TemLinkContainer,
		/// <summary>
		/// 3mm Carousel Disk model E-beam
		/// </summary>
		LiftoutCartridge,
		/// <summary>
		/// Transfer Gripper model E-beam
		/// </summary>
		TransferGripper,
		/// <summary>
		/// TemLink Transfer Module model E-beam
		/// </summary>
		TemLinkTransferModule,
		/// <summary>
		/// Wafer model E-beam
		/// </summary>
		Wafer,
		/// <summary>
		/// Lamella model E-beam
		/// </summary>
		Lamella,
		/// <summary>
		/// TEM slice model E-beam
		/// </summary>
		Chunk,
		/// <summary>
		/// Facility model E-beam
		/// </summary>
		Facility,
		/// <summary>
		/// Room model E-beam
		/// </summary>
		Room,
		/// <summary>
		/// Cabinet model E-beam
		/// </summary>
		Cabinet,
		/// <summary>
		/// Slot or Position model E-beam
		/// </summary>
		ItemSublocation,
		/// <summary>
		/// Custom Location model E-beam
		/// </summary>
		CustomLocation,
		/// <summary> Industry Standard Dimension Cartridge used for Liftout </summary>
		Cartridge3mm,
		/// <summary> Industry Standard Dimension Cartridge with Grid Clamp </summary>
		ClampedCartridge3mm,
		/// <summary> Industry Standard Dimension 3mm Grid </summary>
		Grid3mm,
		/// <summary> A halfmoon version of a clamped cartridge used by the user
		/// to make a cartridge with grids for intact specimens
		/// </summary>
		HalfMoonClampedCartridge,
		/// <summary> A halfmoon grid used by the user to place Chunks or Lamellas </summary>
		HalfMoonGrid,
		/// <summary> A Nanolift Transfer used in EarlySystem but not used anymore</summary>
		NanoliftTransferModule,
		/// <summary> A 3mm Transfer module </summary>
		TransferModule3mm,
		/// <summary> A thick lamella </summary>
		UnthinnedLamella,
		/// <summary> A Tecnai Class of Instrument </summary>
		Tecnai,
		/// <summary> A Titan Class of Instrument </summary>
		Titan,
		/// <summary> A Strata Class of Instrument </summary>
		Strata,
		/// <summary> A Helios Class of Instrument </summary>
		Helios,
		/// <summary>
		/// A Hybrid Transfer gripper with the Indexer Sim Mode muncher included.
		/// </summary>
		TransferGripperBaseWithIndexer,
		/// <summary> The Space TemLink used to insert samples </summary>
		SpaceTemLink,
		/// <summary> the Space 3mm Transfer Device used to insert samples </summary>
		Space3mm,
		/// <summary> The Space Lift used to insert samples </summary>
		SpaceNanolift,
		/// <summary> A standard sample which can be inserted into a TemLink </summary>
		TemSample,
		/// <summary> A standard sample which can be inserted into a 3mm Transfer device </summary>
		Cartridge,
		/// <summary> An unspecified instrument, usually some equipment in our lab</summary>
		UnspecifiedInstrument,
		/// <summary><para>A standard sample container that holds a "rod" composed of</para>
		/// a maximum of <c>5 standard 3 mm grids</c> arranged lengthwise.
		/// </summary>
		TemSampleContainer,
		/// <summary><para>A standard sample container that holds a maximum of <c>25 standard</c></para>
		/// <c>3 mm grids</c> arranged as a square with grids directly adjacent.
		/// </summary>
		WaferCarrier
	}

	/// <summary>
	/// <para>An optional field that may be used in Lamella ItemData to specify the</para>
	/// state or notes about the status of the lamella.
	/// </summary>
	public enum LamellaStatus
	{
		/// <summary> Default value </summary>
		Unknown,
		/// <summary><para>The lamella was successfully prepared in the cavity.</para>
		/// Use this status if the operator executed all necessary DirectLamella
		/// steps completely, the probe attachment to the lamella was successful,
		/// and the lamella looks normal and without damages.
		/// </summary>
		InCavityOk,
		/// <summary><para>The lamella was prepared in the cavity, but there is</para>
		/// either some image evidence (such as an __ion image__)
		/// or operator observation of damage to the prepared lamella. For
		/// example: the edges of the lamella may look ragged because of a
		/// recent change in FIB active area values or the probe may have
		/// scratched the lamella.
		/// </summary>
		InCavityDamages,
		/// <summary><para>The lamella was successfully picked up by the probe</para>
		/// and the probe landed on the 3mm loading station without damage.
		/// </summary>
		OnProbe,
		/// <summary><para>There was adequate evidence that the lamella _was_ picked</para>
		/// up by the probe from the stage, but that there is no indication of
		/// the lamella's actual location. The probe attached to the lamella, but
		/// when the gripper was replaced in the magazine, the lamella was not there.
		/// It is unknown if the probe landed on
		/// the 3mm loading station, or if there is a damaged/partial lamella on
		/// the 3mm loading station.
		/// </summary>
		LostInTransfer,
		/// <summary><para>The lamella started out with the probe, but when it probe</para>
		/// was discovered to no longer have the lamella, there was no image
		/// evidence before the transfer, or there was no after transfer image
		/// evidence (or after determining the state of the cavity stage).
		/// </summary>
		LostDuringPlacement,
		/// <summary>This lamella was put successfully on the TEM Autogrid.</summary>
		OnGrid,
		/// <summary>
		/// This lamella, once on the TEM Autogrid, was found to
		/// have fallen on its back. This is an indication that all prior
		/// images of a lamella's status may be suspect, since they were
		/// all based on the lamella being in the upright, bit attached
		/// state, and it's now clear that this is incorrect. It would be
		/// necessary to revisit all images for this sample and discover at
		/// what point the lamella was no longer seen upright.
		/// </summary>
		OnGridFlipped
	}

	/// <summary>
	/// <para>Items such as Locator need to describe the relationship between</para>
	/// where _it_ is (item_id) and how that location was discovered
	/// </summary>
	public enum LocationRole
	{
		/// <summary>Must have a value</summary>
		Unknown,
		/// <summary>the location is real. i.e. this item is here</summary>
		Actual,
		/// <summary>from_location to_location map</summary>
		From,
		/// <summary>from_location to_location map</summary>
		Target,
		/// <summary>Grid Locator used to position stage for ChunkBW</summary>
		Computed,
		/// <summary>
		/// SourceActual takes 5 and Relative takes 6, counting on from Computed at 4. Values travel
		/// by number, so add new roles after Relative and reorder none of these.
		/// </summary>
		SourceActual,
		/// <summary>
		/// Relative is the last implicit value, 6. A role added here becomes 7 without changing any
		/// existing number.
		/// </summary>
		Relative
	}

	/// <summary>
	/// The type of locator. These types of locators may be parameterized.
	/// </summary>
	public enum LocatorType
	{
		/// <summary> Default value </summary>
		Unknown,
		/// <summary> Typical indexed item at a location</summary>
		Indexed,
		/// <summary> Typical multidimensional array at a location </summary>
		RowColumn,
		/// <summary> Used to map X Y Coordinates</summary>
		XY,
		/// <summary> Typical Index...</summary>
		Enumerated,
		/// <summary> No idea, found in Datamodel Document</summary>
		XYZ = 6,
		/// <summary> No Idea, found in data model document... </summary>
		XYZRTT,
		/// <summary> One of the sites excluding x12 </summary>
		Site,
		/// <summary> Site x12 which requires an offset</summary>
		SiteWithOffset,
		/// <summary> Location for Metrology Points</summary>
		MetrologyPoint,
		/// <summary> Location of a region of interest </summary>
		RegionOfInterest,
		/// <summary> Location of a defect </summary>
		Defect
	}

	/// <summary>
	/// Used to filter which session to search for in the Session Properties.
	/// </summary>
	public enum MetrologySessionUpdateVisibilityType
	{
		/// <summary> Default value </summary>
		Unknown = 0,
		/// <summary> If the previous action has set a value, update that value.
		/// If it has not set a value, follow with <see cref="SetAllOthersNotVisible"/></summary>
		SetAllPreviousNotVisible = 1,
		/// <summary> set the value for the current session and tell everyone
		/// that no other value is now visible.
		/// </summary>
		SetAllOthersNotVisible = 2
	}

	/// <summary>
	/// A Location Orientation
	/// </summary>
	public enum OrientationType
	{
		/// <summary> Default value </summary>
		Unknown,
		/// <summary>
		/// The sides come first, Top at 1 through Right at 4, then the corners, TopLeft at 5
		/// through BottomRight at 8. A stored orientation keeps its meaning only while this order
		/// stays.
		/// </summary>
		Top,
		Left,
		Bottom,
		Right,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	/// <summary>
	/// <para>Parameter Configuration Scope is defined in a file in the</para>
	/// ParameterConfigurationScope.xsd
	/// </summary>
	public enum ParameterConfigurationScope
	{
		/// <summary>
		/// Unknown is 0, the value a field of this type holds when it is never set. It therefore
		/// marks a scope that has not been chosen.
		/// </summary>
		Unknown,
		/// <summary>
		/// <para>The parameter configuration value that expresses particular context can is</para>
		/// required, generally this means that the parameter must be set to a
		/// group, template, item or activity version. It can generally be
		/// rendered in a webpage as a dropdown list.
		/// </summary>
		Application,
		/// <summary>
		/// RecipeAuthor is 2, following Application at 1. Add new scopes after it so existing
		/// numbers keep their meaning.
		/// </summary>
		RecipeAuthor
	}

	/// <summary>
	/// The Role of a parameter for use in Querying
	/// </summary>
	public enum ParameterRole
	{
		/// <summary> Default value</summary>
		Unknown,
		/// <summary><para>A query parameter that will eventually appear in a WHERE clause.</para>
		/// Make sure that you have some set of operators
		/// (LessThan, GreaterThan, Equals, etc.) for it. You may use the DS*List_*
		/// parameter types for multiple specifications, or you may use multiple
		/// parameters with the same name but differing types.
		/// </summary>
		WhereClause,
		/// <summary><para>Used when you are Generating xml for queries and need to bind</para>
		/// a name to a value.
		/// </summary>
		SetVariables
	}

	/// <summary>
	/// The value type for a Parameter in Configuration, Querying or Items
	/// </summary>
	public enum ParameterType
	{
		/// <summary> Default Value </summary>
		Unknown,
		/// <summary> <see cref="DsIdUtility"/></summary>
		DSID,
		/// <summary> A string </summary>
		String,
		/// <summary> System Guid</summary>
		Guid,
		/// <summary> e.g. ItemId  </summary>
		IdentifyingNumber,
		/// <summary> C# Integer</summary>
		Int,
		/// <summary> C# Float</summary>
		Float,
		/// <summary> C# DateTime </summary>
		Datetime,
		/// <summary> true or false</summary>
		Boolean,
		/// <summary><para>Usually binary data that should be stored in the ItemData</para>
		/// or be metadata asscociated with a file
		/// </summary>
		ByteArray,
		/// <summary><para>Xml stored in the ItemData or used to perform queries.</para>
		/// Use WildCards to perform Xml key-value pair queries.
		/// </summary>
		Xml,
		/// <summary><para>A comma-separated list in a String to pass to an Oracle</para>
		///userdefined type or stored procedure with the "in" keyword.
		///(The catch all for non Xml Collections.)
		/// </summary>
		DSCollection
	}

	/// <summary>
	/// Describes the fundamental kind of shape or form a pattern takes.
	/// </summary>
	public enum PatternType
	{
		/// <summary>
		/// Unknown is 0, the default for an unset pattern. The shapes follow in declared order,
		/// from Rectangle at 1 to Spot at 10.
		/// </summary>
		Unknown,
		Rectangle,
		Circle,
		Line,
		Polygon,
		RegularCrossSection,
		CleaningCrossSection,
		Bitmap,
		/// <summary>
		/// StreamFile is 8 and MillGroup is 9. Inserting a shape anywhere above Spot would shift
		/// these and every later number.
		/// </summary>
		StreamFile,
		MillGroup,
		Spot
	}

	/// <summary>
	/// Values run by position, Unknown 0, Read 1, Update 2, Execute 3, Delete 4, Grant 5 and Full
	/// 6. The type has no Flags attribute and the members are not powers of two, so combining them
	/// with bitwise or gives another single member or an undefined number, not a set. For example,
	/// Read | Update gives 3, which is Execute.
	/// </summary>
	public enum PermissionType
	{
		Unknown,
		Read,
		Update,
		Execute,
		Delete,
		Grant,
		Full
	}

	/// <summary>
	/// The role of the software
	/// </summary>
	public enum ProcessRole
	{
		/// <summary>
		/// Roles number 0 to 6 in declared order, so Apm2017 is 4 and ToolReadinessWrapper is 6.
		/// Append new roles at the end so that stored numbers still name the same role.
		/// </summary>
		Unknown,
		Diagnostic,
		PreventativeMaintenance,
		AutoDailyPreventativeMaintenance,
		Apm2017,
		Oem,
		ToolReadinessWrapper
	}

	/// <summary>
	/// The Category for a query type
	/// </summary>
	public enum QueryCategory
	{
		/// <summary>
		/// Categories number 0 to 5 by position, with Test at 5. Search and Query are separate
		/// values, 1 and 2.
		/// </summary>
		Unknown,
		Search,
		Query,
		XMLExtract,
		CSVExtract,
		Test
	}

	/// <summary>
	/// Numbered 0 to 3 in declared order. A number outside that range can still be cast to this
	/// type, and Enum.IsDefined tells such values apart from the named ones.
	/// </summary>
	public enum SecurableType
	{
		Unknown,
		FunctionPoint,
		DataSubjectArea,
		SecurityContext
	}

	/// <summary>
	/// Settings are stored for various purpose Scopes
	/// </summary>
	public enum SettingScope
	{
		/// <summary>
		/// Default Value
		/// </summary>
		Unknown,
		/// <summary>
		/// Setttings used be the PI2DB Project
		/// </summary>
		DSInternal,
		/// <summary>
		/// Settings used by the RENDARIO File Viewer, a shared component used by
		/// many products.  Contains file Locations of Viewers
		/// </summary>
		RENDARIOViewer,
		/// <summary>
		/// Settings Used by the Metadata Browser.
		/// </summary>
		Metadata,
		/// <summary>
		/// Settings used by this product
		/// </summary>
		DSService
	}

	/// <summary>
	/// Indicates a particular function performed by a site.
	/// </summary>
	public enum SiteRole
	{
		/// <summary> Default value</summary>
		Unknown,
		/// <summary> Sample Prep and Done</summary>
		Process,
		/// <summary> Alignment Site</summary>
		Alignment
	}

	/// <summary>
	/// The type of a Software Application
	/// </summary>
	public enum SoftwareType
	{
		/// <summary>
		/// Each product here carries an explicit number, so its value does not depend on its place
		/// in the list. No member here has 5 to 9 or 24, so a number in those ranges read into this
		/// type is not a defined SoftwareType.
		/// </summary>
		Unknown = 0,
		UnidentifiedDSClient = 1,
		DSAL = 2,
		DSDatabase = 3,
		/// <summary>
		/// DSServer is 4, and the next explicit value is UVTransferStation at 10.
		/// </summary>
		DSServer = 4,
		/// <summary>
		/// UV Work Station software
		/// </summary>
		UVTransferStation = 10,
		/// <summary>
		/// AutomationFramework software
		/// </summary>
		AutomationFramework = 11,
		/// <summary>
		/// HealthMonitorUI software
		/// </summary>
		HealthMonitorUI = 12,
		/// <summary>
		/// EPU software
		/// </summary>
		EPU = 13,
		/// <summary>
		/// TemAutoAlignments software
		/// </summary>
		TemAutoAlignments = 14,
		/// <summary>
		/// FAST software
		/// </summary>
		FAST = 15,
		/// <summary>
		/// Data Warehouse software
		/// </summary>
		DSBrowser = 16,
		/// <summary>
		/// iFAST software
		/// </summary>
		iFAST = 17,
		/// <summary>
		/// Arthur software
		/// </summary>
		Arthur = 18,
		/// <summary>
		/// DS Utility software
		/// </summary>
		DSUtility = 19,
		/// <summary>
		/// Megatron image segmenter software
		/// </summary>
		Megatron = 20,
		/// <summary>
		/// Metrios software
		/// </summary>
		Metrios = 21,
		/// <summary>
		/// xT software
		/// </summary>
		xT = 22,
		/// <summary>
		/// FoupLoader software
		/// </summary>
		FoupLoader = 23,
		/// <summary>
		/// Tool Readiness software
		/// </summary>
		ToolReadiness = 25,
		/// <summary>
		/// DS test software; used in test automation against a live DS environment.
		/// </summary>
		DSTest = 26,
		/// <summary>
		/// Image Segmenter software.
		/// </summary>
		ImageSegmenter = 27,
		/// <summary>
		/// AutoStar software.
		/// </summary>
		AutoStar = 28,
		/// <summary>
		/// These members also carry explicit numbers, running without a gap from TAD at 29 to Avizo
		/// at 37. The next free number after the list is 38.
		/// </summary>
		TAD = 29,
		SmartAlignments = 30,
		SystemMonitor = 31,
		MAPS = 32,
		EFA = 33,
		Velox = 34,
		FORT = 35,
		AutoTEM = 36,
		Avizo = 37
    }

	/// <summary>
	/// Implicit values are Unknown 0, Acquisition 1 and Metrology 2. An unset field reads as
	/// Unknown.
	/// </summary>
	public enum StructureTypeRole
	{
		Unknown,
		Acquisition,
		Metrology
	}

	/// <summary>
	/// Unknown is 0, Hardware 1 and Software 2. Only these three numbers are named.
	/// </summary>
	public enum SystemConfigItemType
	{
		Unknown,
		Hardware,
		Software
	}

	/// <summary>
	/// NeverWatermark is 1 and WatermarkOnChange is 2. An unset field is 0, Unknown, which is
	/// neither policy.
	/// </summary>
	public enum WatermarkPolicyType
	{
		Unknown,
		NeverWatermark,
		WatermarkOnChange
	}

	/// <summary>
	/// Implicit values run 0 to 4 in the order SamplePreparation, SamplePlacement, Acquisition,
	/// Metrology. Reordering them would change what a stored number means.
	/// </summary>
	public enum WorkflowActivityType
	{
		Unknown,
		SamplePreparation,
		SamplePlacement,
		Acquisition,
		Metrology
	}
}
