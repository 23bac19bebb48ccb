/*
 * Holds the twenty-five parameters of one query; each has the SetVariables role and none uses
 * WhereClause. Every parameter exists twice. One copy is a static field, reached through a static
 * property that rebuilds the object if null was stored. The other is a separate object that the
 * constructor adds to the inherited _paramsList. Values assigned through the static properties are
 * shared process-wide and never reach the instance list, which starts with fresh objects on each
 * construction. Adding a parameter needs a property, a field and a constructor entry, each with
 * SetVariables.
 */
using System.Runtime.Serialization;
using Rendario.DataServices.Types;

// ------------------------------------------------------------------------
// PRIVATE Rendario.Framework/QueryTypes/QueryDsFileWithRootActivityExecAndSampleQueryParameters.cs
// ------------------------------------------------------------------------
namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// This file contains the data contract definition for the query:
	/// QueryDsFileWithRootActivityExecAndSample.
	/// 
	/// A search file in database rendario_data with root activity exec node name etc.
	/// 
	/// Defined for all parameters to the query.
	/// </summary>
	[DataContract]
	public class QueryDsFileWithRootActivityExecAndSampleQueryParameters : QueryParameters
	{
		/// <summary>
		/// The field initializer has already assigned this field before any static member is read.
		/// So the null branch below runs only after the setter stored null.
		/// </summary>
		[DataMember]
		public static ActivityExecNodeNameParameter ActivityExecNodeName
		{
			get
			{
				if (_activityExecNodeName == null)
				{
					// An object created here gets no Role, unlike the field initializer's
					// SetVariables, so it carries the type's default Role. Every later read
					// returns this same object.
					_activityExecNodeName = new ActivityExecNodeNameParameter();
				}
				return _activityExecNodeName;
			}
			set
			{
				// The field is static, not per instance, so a replacement affects every caller
				// that reads ActivityExecNodeName afterwards.
				_activityExecNodeName = value;
			}
		}

		[DataMember]
		public static BaseFileNameParameter BaseFileName
		{
			get
			{
				if (_baseFileName == null)
				{
					_baseFileName = new BaseFileNameParameter();
				}
				return _baseFileName;
			}
			set
			{
				_baseFileName = value;
			}
		}

		[DataMember]
		public static BatchIDParameter BatchID
		{
			get
			{
				if (_batchID == null)
				{
					_batchID = new BatchIDParameter();
				}
				return _batchID;
			}
			set
			{
				_batchID = value;
			}
		}

		/// <summary>
		/// CreatedOrStatusEndDtm and CreatedOrStatusStartDtm are independent objects. Nothing in
		/// this class compares or orders the two values.
		/// </summary>
		[DataMember]
		public static CreatedOrStatusEndDtmParameter CreatedOrStatusEndDtm
		{
			get
			{
				if (_createdOrStatusEndDtm == null)
				{
					_createdOrStatusEndDtm = new CreatedOrStatusEndDtmParameter();
				}
				return _createdOrStatusEndDtm;
			}
			set
			{
				_createdOrStatusEndDtm = value;
			}
		}

		[DataMember]
		public static CreatedOrStatusStartDtmParameter CreatedOrStatusStartDtm
		{
			get
			{
				if (_createdOrStatusStartDtm == null)
				{
					_createdOrStatusStartDtm = new CreatedOrStatusStartDtmParameter();
				}
				return _createdOrStatusStartDtm;
			}
			set
			{
				_createdOrStatusStartDtm = value;
			}
		}

		/// <summary>
		/// DBIDList and FileIDList are each stored as a single parameter object, like the scalar
		/// parameters. This class does not split, count or check their contents.
		/// </summary>
		[DataMember]
		public static DBIDListParameter DBIDList
		{
			get
			{
				if (_dBIDList == null)
				{
					_dBIDList = new DBIDListParameter();
				}
				return _dBIDList;
			}
			set
			{
				_dBIDList = value;
			}
		}

		[DataMember]
		public static ElementGroupIDParameter ElementGroupID
		{
			get
			{
				if (_elementGroupID == null)
				{
					_elementGroupID = new ElementGroupIDParameter();
				}
				return _elementGroupID;
			}
			set
			{
				_elementGroupID = value;
			}
		}

		[DataMember]
		public static FileIDListParameter FileIDList
		{
			get
			{
				if (_fileIDList == null)
				{
					_fileIDList = new FileIDListParameter();
				}
				return _fileIDList;
			}
			set
			{
				_fileIDList = value;
			}
		}

		[DataMember]
		public static FilterAgentIDParameter FilterAgentID
		{
			get
			{
				if (_filterAgentID == null)
				{
					_filterAgentID = new FilterAgentIDParameter();
				}
				return _filterAgentID;
			}
			set
			{
				_filterAgentID = value;
			}
		}

		[DataMember]
		public static GridIDParameter GridID
		{
			get
			{
				if (_gridID == null)
				{
					_gridID = new GridIDParameter();
				}
				return _gridID;
			}
			set
			{
				_gridID = value;
			}
		}

		/// <summary>
		/// InvertTagsFilter, MatchAllTags and SelectedTags are three separate static parameters.
		/// This class sets no link between them, so each is read and replaced on its own.
		/// </summary>
		[DataMember]
		public static InvertTagsFilterParameter InvertTagsFilter
		{
			get
			{
				if (_invertTagsFilter == null)
				{
					_invertTagsFilter = new InvertTagsFilterParameter();
				}
				return _invertTagsFilter;
			}
			set
			{
				_invertTagsFilter = value;
			}
		}

		[DataMember]
		public static ItemIDParameter ItemID
		{
			get
			{
				if (_itemID == null)
				{
					_itemID = new ItemIDParameter();
				}
				return _itemID;
			}
			set
			{
				_itemID = value;
			}
		}

		[DataMember]
		public static JobNameParameter JobName
		{
			get
			{
				if (_jobName == null)
				{
					_jobName = new JobNameParameter();
				}
				return _jobName;
			}
			set
			{
				_jobName = value;
			}
		}

		[DataMember]
		public static JobNumberIdentifierParameter JobNumberIdentifier
		{
			get
			{
				if (_jobNumberIdentifier == null)
				{
					_jobNumberIdentifier = new JobNumberIdentifierParameter();
				}
				return _jobNumberIdentifier;
			}
			set
			{
				_jobNumberIdentifier = value;
			}
		}

		[DataMember]
		public static LotIDParameter LotID
		{
			get
			{
				if (_lotID == null)
				{
					_lotID = new LotIDParameter();
				}
				return _lotID;
			}
			set
			{
				_lotID = value;
			}
		}

		[DataMember]
		public static MatchAllTagsParameter MatchAllTags
		{
			get
			{
				if (_matchAllTags == null)
				{
					_matchAllTags = new MatchAllTagsParameter();
				}
				return _matchAllTags;
			}
			set
			{
				_matchAllTags = value;
			}
		}

		/// <summary>
		/// TemLink150SiteListQueryParameters also uses RecipeActivityExecIDParameter, but each
		/// class keeps its own static field. Setting one class's property does not change the
		/// other.
		/// </summary>
		[DataMember]
		public static RecipeActivityExecIDParameter RecipeActivityExecID
		{
			get
			{
				if (_recipeActivityExecID == null)
				{
					_recipeActivityExecID = new RecipeActivityExecIDParameter();
				}
				return _recipeActivityExecID;
			}
			set
			{
				_recipeActivityExecID = value;
			}
		}

		[DataMember]
		public static RecipeNameParameter RecipeName
		{
			get
			{
				if (_recipeName == null)
				{
					_recipeName = new RecipeNameParameter();
				}
				return _recipeName;
			}
			set
			{
				_recipeName = value;
			}
		}

		[DataMember]
		public static SelectedTagsParameter SelectedTags
		{
			get
			{
				if (_selectedTags == null)
				{
					_selectedTags = new SelectedTagsParameter();
				}
				return _selectedTags;
			}
			set
			{
				_selectedTags = value;
			}
		}

		[DataMember]
		public static SiteActivityExecNodeNameParameter SiteActivityExecNodeName
		{
			get
			{
				if (_siteActivityExecNodeName == null)
				{
					_siteActivityExecNodeName = new SiteActivityExecNodeNameParameter();
				}
				return _siteActivityExecNodeName;
			}
			set
			{
				_siteActivityExecNodeName = value;
			}
		}

		[DataMember]
		public static SiteLocationNameParameter SiteLocationName
		{
			get
			{
				if (_siteLocationName == null)
				{
					_siteLocationName = new SiteLocationNameParameter();
				}
				return _siteLocationName;
			}
			set
			{
				_siteLocationName = value;
			}
		}

		/// <summary>
		/// SiteLocationOffsetX and SiteLocationOffsetY are separate objects; replacing one leaves
		/// the other as it was.
		/// </summary>
		[DataMember]
		public static SiteLocationOffsetXParameter SiteLocationOffsetX
		{
			get
			{
				if (_siteLocationOffsetX == null)
				{
					_siteLocationOffsetX = new SiteLocationOffsetXParameter();
				}
				return _siteLocationOffsetX;
			}
			set
			{
				_siteLocationOffsetX = value;
			}
		}

		[DataMember]
		public static SiteLocationOffsetYParameter SiteLocationOffsetY
		{
			get
			{
				if (_siteLocationOffsetY == null)
				{
					_siteLocationOffsetY = new SiteLocationOffsetYParameter();
				}
				return _siteLocationOffsetY;
			}
			set
			{
				_siteLocationOffsetY = value;
			}
		}

		[DataMember]
		public static TrackingIDParameter TrackingID
		{
			get
			{
				if (_trackingID == null)
				{
					_trackingID = new TrackingIDParameter();
				}
				return _trackingID;
			}
			set
			{
				_trackingID = value;
			}
		}

		[DataMember]
		public static WaferIDParameter WaferID
		{
			get
			{
				if (_waferID == null)
				{
					_waferID = new WaferIDParameter();
				}
				return _waferID;
			}
			set
			{
				_waferID = value;
			}
		}

		// parameters singletons
		private static ActivityExecNodeNameParameter _activityExecNodeName = new ActivityExecNodeNameParameter { Role = ParameterRole.SetVariables };
		/// <summary>
		/// All twenty-five fields use SetVariables. If a setter later stores an object with another
		/// Role, the property returns that Role, while new instances still get SetVariables from
		/// the constructor.
		/// </summary>
		private static BaseFileNameParameter _baseFileName = new BaseFileNameParameter { Role = ParameterRole.SetVariables };
		private static BatchIDParameter _batchID = new BatchIDParameter { Role = ParameterRole.SetVariables };
		private static CreatedOrStatusEndDtmParameter _createdOrStatusEndDtm = new CreatedOrStatusEndDtmParameter { Role = ParameterRole.SetVariables };
		private static CreatedOrStatusStartDtmParameter _createdOrStatusStartDtm = new CreatedOrStatusStartDtmParameter { Role = ParameterRole.SetVariables };
		private static DBIDListParameter _dBIDList = new DBIDListParameter { Role = ParameterRole.SetVariables };
		private static ElementGroupIDParameter _elementGroupID = new ElementGroupIDParameter { Role = ParameterRole.SetVariables };
		private static FileIDListParameter _fileIDList = new FileIDListParameter { Role = ParameterRole.SetVariables };
		private static FilterAgentIDParameter _filterAgentID = new FilterAgentIDParameter { Role = ParameterRole.SetVariables };
		private static GridIDParameter _gridID = new GridIDParameter { Role = ParameterRole.SetVariables };
		private static InvertTagsFilterParameter _invertTagsFilter = new InvertTagsFilterParameter { Role = ParameterRole.SetVariables };
		private static ItemIDParameter _itemID = new ItemIDParameter { Role = ParameterRole.SetVariables };
		private static JobNameParameter _jobName = new JobNameParameter { Role = ParameterRole.SetVariables };
		private static JobNumberIdentifierParameter _jobNumberIdentifier = new JobNumberIdentifierParameter { Role = ParameterRole.SetVariables };
		private static LotIDParameter _lotID = new LotIDParameter { Role = ParameterRole.SetVariables };
		private static MatchAllTagsParameter _matchAllTags = new MatchAllTagsParameter { Role = ParameterRole.SetVariables };
		private static RecipeActivityExecIDParameter _recipeActivityExecID = new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables };
		private static RecipeNameParameter _recipeName = new RecipeNameParameter { Role = ParameterRole.SetVariables };
		private static SelectedTagsParameter _selectedTags = new SelectedTagsParameter { Role = ParameterRole.SetVariables };
		private static SiteActivityExecNodeNameParameter _siteActivityExecNodeName = new SiteActivityExecNodeNameParameter { Role = ParameterRole.SetVariables };
		private static SiteLocationNameParameter _siteLocationName = new SiteLocationNameParameter { Role = ParameterRole.SetVariables };
		private static SiteLocationOffsetXParameter _siteLocationOffsetX = new SiteLocationOffsetXParameter { Role = ParameterRole.SetVariables };
		private static SiteLocationOffsetYParameter _siteLocationOffsetY = new SiteLocationOffsetYParameter { Role = ParameterRole.SetVariables };
		private static TrackingIDParameter _trackingID = new TrackingIDParameter { Role = ParameterRole.SetVariables };
		private static WaferIDParameter _waferID = new WaferIDParameter { Role = ParameterRole.SetVariables };

		/// <summary>
		/// Constructs the instance of type QueryDsFileWithRootActivityExecAndSampleQueryParameters.
		/// 
		/// Add parameters to the _paramsList below for each parameter defined in this
		/// class.
		/// </summary>
		public QueryDsFileWithRootActivityExecAndSampleQueryParameters()
			: base()
		{
			// Add each parameter here ...
			_paramsList.Add(new ActivityExecNodeNameParameter { Role = ParameterRole.SetVariables });
			// Entries are added in the same alphabetical order as the fields, one new object per
			// property, each with SetVariables. Keep this list matched to the fields when
			// parameters are added or removed.
			_paramsList.Add(new BaseFileNameParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new BatchIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new CreatedOrStatusEndDtmParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new CreatedOrStatusStartDtmParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new DBIDListParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new ElementGroupIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new FileIDListParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new FilterAgentIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new GridIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new InvertTagsFilterParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new ItemIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new JobNameParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new JobNumberIdentifierParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new LotIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new MatchAllTagsParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new RecipeNameParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new SelectedTagsParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new SiteActivityExecNodeNameParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new SiteLocationNameParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new SiteLocationOffsetXParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new SiteLocationOffsetYParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new TrackingIDParameter { Role = ParameterRole.SetVariables });
			// WaferID is the last of the twenty-five entries. A parameter left out here is absent
			// from a new instance's _paramsList, even though its static property still returns an
			// object.
			_paramsList.Add(new WaferIDParameter { Role = ParameterRole.SetVariables });
		}
	}
}
