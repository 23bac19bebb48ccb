/*
 * Describes one query's eleven parameters, each held twice. The first copy is a static field with
 * a preset Role, exposed through a static property. The second is a separate new object that the
 * constructor adds to the inherited _paramsList. Because the fields are static, a value set
 * through a property is seen by every caller in the process. The constructor's objects are never
 * the ones the properties return, so the two copies do not affect each other. Adding a parameter
 * means adding a property, a field and a constructor entry, all with the same Role.
 */
using System.Runtime.Serialization;
using Rendario.DataServices.Types;

// ------------------------------------------------------------------------
// PRIVATE Rendario.Framework/QueryTypes/QueryActivityExecPropertyByItemLocationQueryParameters.cs
// ------------------------------------------------------------------------
namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// This file contains the data contract definition for the query:
	/// QueryActivityExecPropertyByItemLocation.
	/// 
	/// context menu add temlink50 view results, by activity
	/// 
	/// Defined for all parameters to the query.
	/// </summary>
	[DataContract]
	public class QueryActivityExecPropertyByItemLocationQueryParameters : QueryParameters
	{
		/// <summary>
		/// Static field initializers run before any static member is first read. So this getter's
		/// creation branch is reached only after null has been stored through the setter.
		/// </summary>
		[DataMember]
		public static ActivityNameParameter ActivityName
		{
			get
			{
				// Example: after ActivityName = null, the next read builds a new
				// ActivityNameParameter with no Role assigned, so it carries that type's default
				// Role rather than WhereClause. Later reads return that same new object.
				if (_activityName == null)
				{
					_activityName = new ActivityNameParameter();
				}
				return _activityName;
			}
			set
			{
				// Stores the reference exactly as given, null included. Only the static field
				// changes; entries already in any instance's _paramsList keep their own objects.
				_activityName = value;
			}
		}

		/// <summary>
		/// QuerySiteLocationByItemActivityExecQueryParameters uses the same parameter types but
		/// keeps its own static fields. So setting ActivityName or the RootActivityExec properties
		/// here does not change that class.
		/// </summary>
		[DataMember]
		public static IncludeAllParameter IncludeAll
		{
			get
			{
				if (_includeAll == null)
				{
					_includeAll = new IncludeAllParameter();
				}
				return _includeAll;
			}
			set
			{
				_includeAll = value;
			}
		}

		[DataMember]
		public static LocationNameParameter LocationName
		{
			get
			{
				if (_locationName == null)
				{
					_locationName = new LocationNameParameter();
				}
				return _locationName;
			}
			set
			{
				_locationName = value;
			}
		}

		[DataMember]
		public static OffsetXParameter OffsetX
		{
			get
			{
				if (_offsetX == null)
				{
					_offsetX = new OffsetXParameter();
				}
				return _offsetX;
			}
			set
			{
				_offsetX = value;
			}
		}

		[DataMember]
		public static OffsetYParameter OffsetY
		{
			get
			{
				if (_offsetY == null)
				{
					_offsetY = new OffsetYParameter();
				}
				return _offsetY;
			}
			set
			{
				_offsetY = value;
			}
		}

		[DataMember]
		public static RootActivityExecLotIDParameter RootActivityExecLotID
		{
			get
			{
				if (_rootActivityExecLotID == null)
				{
					_rootActivityExecLotID = new RootActivityExecLotIDParameter();
				}
				return _rootActivityExecLotID;
			}
			set
			{
				_rootActivityExecLotID = value;
			}
		}

		[DataMember]
		public static RootActivityExecWaferIDParameter RootActivityExecWaferID
		{
			get
			{
				if (_rootActivityExecWaferID == null)
				{
					_rootActivityExecWaferID = new RootActivityExecWaferIDParameter();
				}
				return _rootActivityExecWaferID;
			}
			set
			{
				_rootActivityExecWaferID = value;
			}
		}

		[DataMember]
		public static RotationParameter Rotation
		{
			get
			{
				if (_rotation == null)
				{
					_rotation = new RotationParameter();
				}
				return _rotation;
			}
			set
			{
				_rotation = value;
			}
		}

		[DataMember]
		public static XParameter X
		{
			get
			{
				if (_x == null)
				{
					_x = new XParameter();
				}
				return _x;
			}
			set
			{
				_x = value;
			}
		}

		[DataMember]
		public static YParameter Y
		{
			get
			{
				if (_y == null)
				{
					_y = new YParameter();
				}
				return _y;
			}
			set
			{
				_y = value;
			}
		}

		[DataMember]
		public static ZParameter Z
		{
			get
			{
				if (_z == null)
				{
					_z = new ZParameter();
				}
				return _z;
			}
			set
			{
				_z = value;
			}
		}

		// parameters singletons
		private static ActivityNameParameter _activityName = new ActivityNameParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// These Roles are what the static properties return until a setter replaces the object.
		/// Eight fields use WhereClause; IncludeAll, RootActivityExecLotID and
		/// RootActivityExecWaferID use SetVariables.
		/// </summary>
		private static IncludeAllParameter _includeAll = new IncludeAllParameter { Role = ParameterRole.SetVariables };
		private static LocationNameParameter _locationName = new LocationNameParameter { Role = ParameterRole.WhereClause };
		private static OffsetXParameter _offsetX = new OffsetXParameter { Role = ParameterRole.WhereClause };
		private static OffsetYParameter _offsetY = new OffsetYParameter { Role = ParameterRole.WhereClause };
		/// <summary>
		/// Changing a Role on a field does not change the matching constructor entry, which sets
		/// its Role separately.
		/// </summary>
		private static RootActivityExecLotIDParameter _rootActivityExecLotID = new RootActivityExecLotIDParameter { Role = ParameterRole.SetVariables };
		private static RootActivityExecWaferIDParameter _rootActivityExecWaferID = new RootActivityExecWaferIDParameter { Role = ParameterRole.SetVariables };
		private static RotationParameter _rotation = new RotationParameter { Role = ParameterRole.WhereClause };
		private static XParameter _x = new XParameter { Role = ParameterRole.WhereClause };
		private static YParameter _y = new YParameter { Role = ParameterRole.WhereClause };
		private static ZParameter _z = new ZParameter { Role = ParameterRole.WhereClause };

		/// <summary>
		/// Constructs the instance of type QueryActivityExecPropertyByItemLocationQueryParameters.
		/// 
		/// Add parameters to the _paramsList below for each parameter defined in this
		/// class.
		/// </summary>
		public QueryActivityExecPropertyByItemLocationQueryParameters()
			: base()
		{
			// Add each parameter here ...
			_paramsList.Add(new ActivityNameParameter { Role = ParameterRole.WhereClause });
			// Each entry is a fresh object whose Role repeats the matching field's Role. There are
			// eleven entries, in the same order as the fields. The list of a newly built instance
			// is therefore unaffected by values set through the static properties.
			_paramsList.Add(new IncludeAllParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new LocationNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new OffsetXParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new OffsetYParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new RootActivityExecLotIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new RootActivityExecWaferIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new RotationParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new XParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new YParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ZParameter { Role = ParameterRole.WhereClause });
		}
	}
}
