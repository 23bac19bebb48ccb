/*
 * Describes the eleven inputs of the sample query, each a parameter object tagged with the role it
 * plays. Six are SetVariables: the created-or-status start and end datetimes, the DBID list, item
 * ID, job activity exec ID and recipe activity exec ID. Five are WhereClause: the grid, item type,
 * lot, sample and wafer IDs. Constructing an instance appends one fresh object of each type, in
 * alphabetical order, to the inherited _paramsList. The static fields and lazily re-created static
 * properties hold a separate set shared by every instance.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes
{
	[DataContract]
	public class QuerySampleQueryParameters : QueryParameters
	{
		#region instance parameters

		/// <summary>
		/// The end and start datetimes are both SetVariables, in the field initializers and in the
		/// constructor. So the range bounds share a role with the DBID list and the activity exec
		/// IDs rather than with the lot, wafer and sample IDs.
		/// </summary>
		private static CreatedOrStatusEndDtmParameter _createdOrStatusEndDtm = new CreatedOrStatusEndDtmParameter { Role = ParameterRole.SetVariables };
		private static CreatedOrStatusStartDtmParameter _createdOrStatusStartDtm = new CreatedOrStatusStartDtmParameter { Role = ParameterRole.SetVariables };
		private static DBIDListParameter _dBIDList = new DBIDListParameter { Role = ParameterRole.SetVariables };
		private static GridIDParameter _gridID = new GridIDParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// ItemID takes the SetVariables role while ItemTypeID takes WhereClause, and the
		/// constructor repeats the same split.
		/// </summary>
		private static ItemIDParameter _itemID = new ItemIDParameter { Role = ParameterRole.SetVariables };
		private static ItemTypeIDParameter _itemTypeID = new ItemTypeIDParameter { Role = ParameterRole.WhereClause };
		private static JobActivityExecIDParameter _jobActivityExecID = new JobActivityExecIDParameter { Role = ParameterRole.SetVariables };
		private static LotIDParameter _lotID = new LotIDParameter { Role = ParameterRole.WhereClause };
		private static RecipeActivityExecIDParameter _recipeActivityExecID = new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables };
		private static SampleIDParameter _sampleID = new SampleIDParameter { Role = ParameterRole.WhereClause };
		private static WaferIDParameter _waferID = new WaferIDParameter { Role = ParameterRole.WhereClause };
		#endregion //instance parameters

		#region property accessors

		[DataMember]
		public static CreatedOrStatusEndDtmParameter CreatedOrStatusEndDtm
		{
			get
			{
				// Null only after the setter stores it. The lazily made replacement sets no Role,
				// so it differs from the initializer's SetVariables object, and every accessor in
				// this class behaves the same way.
				if (_createdOrStatusEndDtm == null)
				{
					_createdOrStatusEndDtm = new CreatedOrStatusEndDtmParameter();
				}
				return _createdOrStatusEndDtm;
			}
			set { _createdOrStatusEndDtm = value; }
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
			set { _createdOrStatusStartDtm = value; }
		}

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
			set { _dBIDList = value; }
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
			set { _gridID = value; }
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
			set { _itemID = value; }
		}

		[DataMember]
		public static ItemTypeIDParameter ItemTypeID
		{
			get
			{
				if (_itemTypeID == null)
				{
					_itemTypeID = new ItemTypeIDParameter();
				}
				return _itemTypeID;
			}
			set { _itemTypeID = value; }
		}

		[DataMember]
		public static JobActivityExecIDParameter JobActivityExecID
		{
			get
			{
				if (_jobActivityExecID == null)
				{
					_jobActivityExecID = new JobActivityExecIDParameter();
				}
				return _jobActivityExecID;
			}
			set { _jobActivityExecID = value; }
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
			set { _lotID = value; }
		}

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
			set { _recipeActivityExecID = value; }
		}

		[DataMember]
		public static SampleIDParameter SampleID
		{
			get
			{
				if (_sampleID == null)
				{
					_sampleID = new SampleIDParameter();
				}
				return _sampleID;
			}
			set { _sampleID = value; }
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
			set { _waferID = value; }
		}
		#endregion //property accessors
		
		#region constructor
		
		/// <summary>
		/// Parameters for the "QuerySample" query
		/// </summary>
		public QuerySampleQueryParameters()
		{			
			//instance parameters			
			_paramsList.Add(new CreatedOrStatusEndDtmParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new CreatedOrStatusStartDtmParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new DBIDListParameter { Role = ParameterRole.SetVariables });
			// This is the first WhereClause entry. Roles are interleaved in the list because
			// entries follow the alphabetical order of the type names rather than being grouped by
			// role.
			_paramsList.Add(new GridIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ItemIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new ItemTypeIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new JobActivityExecIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new LotIDParameter { Role = ParameterRole.WhereClause });
			// Each Add creates a new object, so the list never shares instances with the static
			// fields above. Assigning RecipeActivityExecID on the class does not change this
			// entry.
			_paramsList.Add(new RecipeActivityExecIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new SampleIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new WaferIDParameter { Role = ParameterRole.WhereClause });
		}
		#endregion //constructor
	}
}
