/*
 * Carries the where-clause filters for finding files by activity execution, with thumbnails
 * included: execution time and id, activity id, name and version, and user name. Each of the six
 * filters has a class-wide static object reached through a property that restores a default object
 * when the field is null. Each constructed instance also appends six fresh objects of the same
 * types to the inherited _paramsList. All objects start tagged WhereClause, but the static and
 * list copies are independent.
 */
using System.Runtime.Serialization;
using Rendario.DataServices.Types;
using Rendario.DataServices.Types.QueryTypes;

namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// The six DataMember properties are static; _paramsList is inherited from QueryParameters.
	/// </summary>
	[DataContract]
    public class SearchDsFilesByActivityExecutionIncludeThumbnailsQueryParameters : QueryParameters
    {
        /// <summary>
        /// Shared by all instances of this class and created with the WhereClause role, before the
        /// static fields are first used.
        /// </summary>
        static ActivityExecDtmParameter _activityExecDtm = new ActivityExecDtmParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ActivityExecDtmParameter ActivityExecDtm
        {
            set
            {
                _activityExecDtm = value;
                
            }
            get 
            {
                // After ActivityExecDtm = null, this builds a plain ActivityExecDtmParameter. Its
                // Role is whatever that type's constructor sets, not necessarily WhereClause.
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
                // ActivityID is kept apart from ActivityExecID and ActivityVersionID; each has its
                // own field and fallback.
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
                // Same null fallback. The rebuilt UserNameParameter belongs only to this class's
                // static, not to UserName in other classes.
                if (_userName == null)
                    _userName = new UserNameParameter();

                return _userName; 
            }
        }

        

		/// <summary>
		/// Appends six new WhereClause parameters to _paramsList per instance, following the
		/// property order. They are not the static objects, so edits through the static properties
		/// do not reach them.
		/// </summary>
		public SearchDsFilesByActivityExecutionIncludeThumbnailsQueryParameters()
        {
            _paramsList.Add( new ActivityExecDtmParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityExecIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityNameParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ActivityVersionIDParameter {Role = ParameterRole.WhereClause});
			// Last of the six. The list order matches the order of the static properties in this
			// class.
			_paramsList.Add( new UserNameParameter {Role = ParameterRole.WhereClause});
			
        }

		

    }
}
