/*
 * Defines the where-clause filters for searching items by activity execution: execution time and
 * id, activity id, name and version, and application scope. Each of the six filters is a static
 * object shared class-wide behind a property that rebuilds it when the field holds null. The
 * constructor separately appends six new parameter objects of the same types to the inherited
 * _paramsList for each instance. Both copies begin tagged WhereClause, but reassigning a static
 * property leaves the instance list as it was.
 */
using System.Runtime.Serialization;
using Rendario.DataServices.Types;
using Rendario.DataServices.Types.QueryTypes;

namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// All DataMember properties here are static; per-instance state lives only in the base's
	/// _paramsList.
	/// </summary>
	[DataContract]
    public class SearchItemsByActivityExecutionQueryParameters : QueryParameters
    {
        /// <summary>
        /// Created once for the class with Role WhereClause and shared by every instance and thread
        /// that reads ActivityExecDtm.
        /// </summary>
        static ActivityExecDtmParameter _activityExecDtm = new ActivityExecDtmParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ActivityExecDtmParameter ActivityExecDtm
        {
            set
            {
                // Replaces the object for all users of this class. No copy is made, so later
                // changes to the assigned object are seen through the property.
                _activityExecDtm = value;
                
            }
            get 
            {
                if (_activityExecDtm == null)
                    _activityExecDtm = new ActivityExecDtmParameter();

                return _activityExecDtm; 
            }
        }

        static ActivityExecIDParameter _activityExecID = new ActivityExecIDParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ActivityExecIDParameter ActivityExecID
        {
            set
            {
                _activityExecID = value;
                
            }
            get 
            {
                // After ActivityExecID = null, a plain ActivityExecIDParameter is created and
                // cached. It carries the type's default Role, not the WhereClause tag set by the
                // initializer.
                if (_activityExecID == null)
                    _activityExecID = new ActivityExecIDParameter();

                return _activityExecID; 
            }
        }

        static ActivityIDParameter _activityID = new ActivityIDParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ActivityIDParameter ActivityID
        {
            set
            {
                _activityID = value;
                
            }
            get 
            {
                if (_activityID == null)
                    _activityID = new ActivityIDParameter();

                return _activityID; 
            }
        }

        static ActivityNameParameter _activityName = new ActivityNameParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ActivityNameParameter ActivityName
        {
            set
            {
                _activityName = value;
                
            }
            get 
            {
                if (_activityName == null)
                    _activityName = new ActivityNameParameter();

                return _activityName; 
            }
        }

        static ActivityVersionIDParameter _activityVersionID = new ActivityVersionIDParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ActivityVersionIDParameter ActivityVersionID
        {
            set
            {
                _activityVersionID = value;
                
            }
            get 
            {
                if (_activityVersionID == null)
                    _activityVersionID = new ActivityVersionIDParameter();

                return _activityVersionID; 
            }
        }

        static ApplicationScopeIDParameter _applicationScopeID = new ApplicationScopeIDParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ApplicationScopeIDParameter ApplicationScopeID
        {
            set
            {
                _applicationScopeID = value;
                
            }
            get 
            {
                // Same fallback for application scope. This static is separate from the
                // ApplicationScopeID static in the other classes.
                if (_applicationScopeID == null)
                    _applicationScopeID = new ApplicationScopeIDParameter();

                return _applicationScopeID; 
            }
        }

        

		/// <summary>
		/// Each construction appends six fresh WhereClause entries, so two instances hold different
		/// list objects while sharing the static properties.
		/// </summary>
		public SearchItemsByActivityExecutionQueryParameters()
        {
            // Entries follow the property order, starting with the execution time filter.
            _paramsList.Add( new ActivityExecDtmParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityExecIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityNameParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityVersionIDParameter {Role = ParameterRole.WhereClause});
			// Sixth and final entry. Unlike the results search, this filter set has no item id,
			// job number or user name.
			_paramsList.Add( new ApplicationScopeIDParameter {Role = ParameterRole.WhereClause});
			
        }

		

    }
}
