/*
 * Describes the searchable fields of a file search scoped to an activity execution, twice: five
 * static fields and properties shared process-wide, each created once with the WhereClause role,
 * and five fresh WhereClause parameters that each constructed instance adds to the inherited
 * _paramsList. Because the objects differ, replacing a static property leaves every instance's
 * list unchanged.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
	[DataContractAttribute()]
	public class SearchDsFilesByActivityExecutionQueryParameters : QueryParameters {
		/// <summary>
		/// All five static fields use WhereClause, and their initializers run once for the type.
		/// </summary>
		static ActivityExecDtmParameter _activityExecDtm = new ActivityExecDtmParameter() { Role = ParameterRole.WhereClause };
		static ActivityExecIDParameter _activityExecID = new ActivityExecIDParameter() { Role = ParameterRole.WhereClause };
		static ActivityIDParameter _activityID = new ActivityIDParameter() { Role = ParameterRole.WhereClause };
		static ActivityVersionIDParameter _activityVersionID = new ActivityVersionIDParameter() { Role = ParameterRole.WhereClause };
		static UserNameParameter _userName = new UserNameParameter() { Role = ParameterRole.WhereClause };

        /// <summary>
        /// Returns the shared field and rebuilds it if it has been set to null.
        /// </summary>
        [DataMemberAttribute()]
        public static ActivityExecDtmParameter ActivityExecDtm {
            get
            {
                // For example, after ActivityExecDtm = null the next read creates a parameter
                // whose Role is whatever its constructor sets, not WhereClause.
                if (_activityExecDtm == null)
                {
                    _activityExecDtm = new ActivityExecDtmParameter();
                }
                return _activityExecDtm;
            }
            set
            {
                // Null is accepted here, and any assignment replaces the object for every reader.
                _activityExecDtm = value;
            }
        }

        /// <summary>
        /// Same get-or-create rule for the execution ID.
        /// </summary>
        [DataMemberAttribute()]
        public static ActivityExecIDParameter ActivityExecID {
            get
            {
                if (_activityExecID == null)
                {
                    _activityExecID = new ActivityExecIDParameter();
                }
                return _activityExecID;
            }
            set
            {
                _activityExecID = value;
            }
        }

        /// <summary>
        /// A rebuilt ActivityIDParameter loses its WhereClause role.
        /// </summary>
        [DataMemberAttribute()]
        public static ActivityIDParameter ActivityID {
            get
            {
                if (_activityID == null)
                {
                    _activityID = new ActivityIDParameter();
                }
                return _activityID;
            }
            set
            {
                _activityID = value;
            }
        }

        /// <summary>
        /// Follows the shared lazy pattern.
        /// </summary>
        [DataMemberAttribute()]
        public static ActivityVersionIDParameter ActivityVersionID {
            get
            {
                if (_activityVersionID == null)
                {
                    _activityVersionID = new ActivityVersionIDParameter();
                }
                return _activityVersionID;
            }
            set
            {
                _activityVersionID = value;
            }
        }

        /// <summary>
        /// Distinct from the UserNameParameter in an instance's list.
        /// </summary>
        [DataMemberAttribute()]
        public static UserNameParameter UserName {
            get
            {
                if (_userName == null)
                {
                    _userName = new UserNameParameter();
                }
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        /// <summary>
        /// Adds five new WhereClause parameters in enumeration order; each instance owns its own
        /// objects.
        /// </summary>
        public SearchDsFilesByActivityExecutionQueryParameters() {
			_paramsList.Add(new ActivityExecDtmParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityExecIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityVersionIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new UserNameParameter { Role = ParameterRole.WhereClause });
		}
	}
}
