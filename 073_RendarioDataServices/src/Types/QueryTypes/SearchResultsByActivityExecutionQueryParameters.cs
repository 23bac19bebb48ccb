/*
 * Defines the largest filter set among these classes, nine where-clause parameters for searching
 * results by activity execution. It adds item custom unique id, job number and user name to the
 * execution and activity filters. Each filter has a class-wide static object behind a property
 * that swaps in a default object when the field is null. The constructor also fills the inherited
 * _paramsList with nine new, independent objects of the same types. Every object starts with Role
 * WhereClause, and changes to one copy do not affect the other.
 */
using System.Runtime.Serialization;
using Rendario.DataServices.Types;
using Rendario.DataServices.Types.QueryTypes;

namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// Only the static properties are tagged DataMember; _paramsList comes from the base
	/// QueryParameters.
	/// </summary>
	[DataContract]
    public class SearchResultsByActivityExecutionQueryParameters : QueryParameters
    {
        /// <summary>
        /// One object for the whole class, created with the WhereClause role before the static
        /// fields are first used.
        /// </summary>
        static ActivityExecDtmParameter _activityExecDtm = new ActivityExecDtmParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ActivityExecDtmParameter ActivityExecDtm
        {
            set
            {
                // Stores whatever is given, including null, for every instance of this class at
                // once.
                _activityExecDtm = value;
                
            }
            get 
            {
                // Lazy fallback. Setting ActivityExecDtm to null and then reading it yields a new
                // default parameter, cached for later reads. Its Role comes from the type's
                // constructor rather than this class's WhereClause initializer.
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

        /// <summary>
        /// Version id has its own field and fallback, unrelated to ActivityID.
        /// </summary>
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
                if (_applicationScopeID == null)
                    _applicationScopeID = new ApplicationScopeIDParameter();

                return _applicationScopeID; 
            }
        }

        /// <summary>
        /// Item_CustomUniqueID here is a different static from the one in QueryItemQueryParameters.
        /// Setting one leaves the other unchanged, even though the parameter type is the same.
        /// </summary>
        static Item_CustomUniqueIDParameter _item_CustomUniqueID = new Item_CustomUniqueIDParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static Item_CustomUniqueIDParameter Item_CustomUniqueID
        {
            set
            {
                _item_CustomUniqueID = value;
                
            }
            get 
            {
                // A rebuilt Item_CustomUniqueIDParameter is stored here only; the matching entry
                // in _paramsList still holds the instance's own object.
                if (_item_CustomUniqueID == null)
                    _item_CustomUniqueID = new Item_CustomUniqueIDParameter();

                return _item_CustomUniqueID; 
            }
        }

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
                // Same rule: a null job number filter is replaced with an untagged default on
                // read.
                if (_jobNumberIdentifier == null)
                    _jobNumberIdentifier = new JobNumberIdentifierParameter();

                return _jobNumberIdentifier; 
            }
        }

        static UserNameParameter _userName = new UserNameParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static UserNameParameter UserName
        {
            set
            {
                _userName = value;
                
            }
            get 
            {
                // After UserName = null, this recreates the parameter; every caller then shares
                // that new object until it is replaced.
                if (_userName == null)
                    _userName = new UserNameParameter();

                return _userName; 
            }
        }

        

		/// <summary>
		/// Appends nine new parameters per instance, in the order the properties are declared, each
		/// explicitly tagged WhereClause. They are separate from the statics, so assigning, for
		/// example, JobNumberIdentifier does not change the list's JobNumberIdentifierParameter.
		/// </summary>
		public SearchResultsByActivityExecutionQueryParameters()
        {
            // Add appends, so these entries follow anything the base constructor may already have
            // placed in _paramsList.
            _paramsList.Add( new ActivityExecDtmParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityExecIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityNameParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityVersionIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ApplicationScopeIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new Item_CustomUniqueIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new JobNumberIdentifierParameter {Role = ParameterRole.WhereClause});
			// Ninth and final entry. The list then has one item per static property in this class.
			_paramsList.Add( new UserNameParameter {Role = ParameterRole.WhereClause});
			
        }

		

    }
}
