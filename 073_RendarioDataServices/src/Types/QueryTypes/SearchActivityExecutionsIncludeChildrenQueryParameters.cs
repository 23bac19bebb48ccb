/*
 * Holds the where-clause filters for searching activity executions with their children: eight
 * parameters covering execution id and status, activity name and version, application scope,
 * creation time, custom unique identifier and job number. A static field and property per filter
 * gives one shared, lazily restored object for the whole class. The constructor separately fills
 * the inherited _paramsList with eight new objects of the same types. Both copies are tagged
 * WhereClause when created, and nothing shown links a static object to its list counterpart.
 */
using System.Runtime.Serialization;
using Rendario.DataServices.Types;
using Rendario.DataServices.Types.QueryTypes;

namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// Members tagged DataMember are properties only; the per-instance _paramsList comes from
	/// QueryParameters.
	/// </summary>
	[DataContract]
    public class SearchActivityExecutionsIncludeChildrenQueryParameters : QueryParameters
    {
        /// <summary>
        /// One shared object per class, not per instance. If code assigns ActivityExecID once,
        /// every existing and future instance of this class reads that same object through the
        /// property.
        /// </summary>
        static ActivityExecIDParameter _activityExecID = new ActivityExecIDParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ActivityExecIDParameter ActivityExecID
        {
            set
            {
                // Replaces the class-wide object for all callers at once, with no locking; the
                // list entries made by the constructor keep their own ActivityExecIDParameter.
                _activityExecID = value;
                
            }
            get 
            {
                // If the field was set to null, a default ActivityExecIDParameter is created here
                // with no Role assignment, so it does not carry the WhereClause tag the
                // initializer gave the first one.
                if (_activityExecID == null)
                    _activityExecID = new ActivityExecIDParameter();

                return _activityExecID; 
            }
        }

        static ActivityExecutionStatusParameter _activityExecutionStatus = new ActivityExecutionStatusParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ActivityExecutionStatusParameter ActivityExecutionStatus
        {
            set
            {
                _activityExecutionStatus = value;
                
            }
            get 
            {
                // Same rebuild-on-null rule as ActivityExecID; the rebuilt status parameter keeps
                // the type's default Role.
                if (_activityExecutionStatus == null)
                    _activityExecutionStatus = new ActivityExecutionStatusParameter();

                return _activityExecutionStatus; 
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
                // A rebuilt ApplicationScopeIDParameter is also untagged. Reading the property
                // twice after a null set returns the same new object both times.
                if (_applicationScopeID == null)
                    _applicationScopeID = new ApplicationScopeIDParameter();

                return _applicationScopeID; 
            }
        }

        static CreatedDatetimeParameter _createdDatetime = new CreatedDatetimeParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static CreatedDatetimeParameter CreatedDatetime
        {
            set
            {
                _createdDatetime = value;
                
            }
            get 
            {
                if (_createdDatetime == null)
                    _createdDatetime = new CreatedDatetimeParameter();

                return _createdDatetime; 
            }
        }

        static CustomUniqueIdentifierParameter _customUniqueIdentifier = new CustomUniqueIdentifierParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static CustomUniqueIdentifierParameter CustomUniqueIdentifier
        {
            set
            {
                _customUniqueIdentifier = value;
                
            }
            get 
            {
                if (_customUniqueIdentifier == null)
                    _customUniqueIdentifier = new CustomUniqueIdentifierParameter();

                return _customUniqueIdentifier; 
            }
        }

        /// <summary>
        /// This static is distinct from the JobNumberIdentifier static in the other query parameter
        /// classes. Each class owns its own field, so setting it here does not change
        /// QueryItemQueryParameters.JobNumberIdentifier.
        /// </summary>
        static JobNumberIdentifierParameter _jobNumberIdentifier = new JobNumberIdentifierParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static JobNumberIdentifierParameter JobNumberIdentifier
        {
            set
            {
                _jobNumberIdentifier = value;
                
            }
            get 
            {
                if (_jobNumberIdentifier == null)
                    _jobNumberIdentifier = new JobNumberIdentifierParameter();

                return _jobNumberIdentifier; 
            }
        }

        

		/// <summary>
		/// Builds the per-instance filter list: eight new parameters appended in
		/// property-declaration order, each explicitly set to WhereClause. Two instances get two
		/// independent sets of list entries while still sharing the static properties above.
		/// </summary>
		public SearchActivityExecutionsIncludeChildrenQueryParameters()
        {
            // First entry. If the base already put items in _paramsList, these are added after
            // them, since Add appends.
            _paramsList.Add( new ActivityExecIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityExecutionStatusParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityNameParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityVersionIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ApplicationScopeIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new CreatedDatetimeParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new CustomUniqueIdentifierParameter {Role = ParameterRole.WhereClause});
			// Final entry. The list ends up with one entry per static property, eight in all.
			_paramsList.Add( new JobNumberIdentifierParameter {Role = ParameterRole.WhereClause});
			
        }

		

    }
}
