/*
 * Describes the searchable fields of an activity-version query twice: as static fields and
 * properties shared across the process, each created once with its Role, and as ten fresh
 * parameter objects that every constructed instance adds to the inherited _paramsList. The two
 * sets match in type and role but not in identity, so replacing a static property leaves instances
 * unchanged. DBID and LatestOnly take the SetVariables role, and the other eight take WhereClause.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
	/// <summary>
	/// Enumeration and Count see only the ten constructor entries.
	/// </summary>
	[DataContractAttribute()]
	public class SearchActivityVersionsQueryParameters : QueryParameters {
		/// <summary>
		/// Static field initializers run once for the type, so assigning through a property swaps
		/// the object for every reader.
		/// </summary>
		static ActivityGuidParameter _activityGuid = new ActivityGuidParameter() { Role = ParameterRole.WhereClause };
		static ActivityIDParameter _activityID = new ActivityIDParameter() { Role = ParameterRole.WhereClause };
		static ActivityNameParameter _activityName = new ActivityNameParameter() { Role = ParameterRole.WhereClause };
		static ActivityTypeIDParameter _activityTypeID = new ActivityTypeIDParameter() { Role = ParameterRole.WhereClause };
		static ActivityVersionGuidParameter _activityVersionGuid = new ActivityVersionGuidParameter() { Role = ParameterRole.WhereClause };
		static ActivityVersionIDParameter _activityVersionID = new ActivityVersionIDParameter() { Role = ParameterRole.WhereClause };
		static ApplicationScopeIDParameter _applicationScopeID = new ApplicationScopeIDParameter() { Role = ParameterRole.WhereClause };
		static CreatedDatetimeParameter _createdDatetime = new CreatedDatetimeParameter() { Role = ParameterRole.WhereClause };
		/// <summary>
		/// DBID takes SetVariables rather than WhereClause.
		/// </summary>
		static DBIDParameter _dBID = new DBIDParameter() { Role = ParameterRole.SetVariables };
		/// <summary>
		/// LatestOnly is the other SetVariables parameter.
		/// </summary>
		static LatestOnlyParameter _latestOnly = new LatestOnlyParameter() { Role = ParameterRole.SetVariables };

        /// <summary>
        /// Returns the shared field and creates a replacement if it has been set to null.
        /// </summary>
        [DataMemberAttribute()]
        public static ActivityGuidParameter ActivityGuid {
            get
            {
                // For example, after ActivityGuid = null the next read creates an
                // ActivityGuidParameter whose Role is whatever its constructor sets, not
                // WhereClause.
                if (_activityGuid == null)
                {
                    _activityGuid = new ActivityGuidParameter();
                }
                return _activityGuid;
            }
            set
            {
                // The setter takes any value, null included, and the getter covers null on the
                // next read.
                _activityGuid = value;
            }
        }

        /// <summary>
        /// Same get-or-create rule; this object is distinct from the ActivityIDParameter in an
        /// instance's list.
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
        /// A rebuilt ActivityNameParameter loses its WhereClause role.
        /// </summary>
        [DataMemberAttribute()]
        public static ActivityNameParameter ActivityName {
            get
            {
                if (_activityName == null)
                {
                    _activityName = new ActivityNameParameter();
                }
                return _activityName;
            }
            set
            {
                _activityName = value;
            }
        }

        /// <summary>
        /// Follows the shared lazy pattern for the type ID.
        /// </summary>
        [DataMemberAttribute()]
        public static ActivityTypeIDParameter ActivityTypeID {
            get
            {
                if (_activityTypeID == null)
                {
                    _activityTypeID = new ActivityTypeIDParameter();
                }
                return _activityTypeID;
            }
            set
            {
                _activityTypeID = value;
            }
        }

        /// <summary>
        /// A fresh ActivityVersionGuidParameter built here carries no WhereClause role.
        /// </summary>
        [DataMemberAttribute()]
        public static ActivityVersionGuidParameter ActivityVersionGuid {
            get
            {
                if (_activityVersionGuid == null)
                {
                    _activityVersionGuid = new ActivityVersionGuidParameter();
                }
                return _activityVersionGuid;
            }
            set
            {
                _activityVersionGuid = value;
            }
        }

        /// <summary>
        /// Same rule; the getter never returns null.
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
        /// Assigning this changes the value for all callers, not for a single query.
        /// </summary>
        [DataMemberAttribute()]
        public static ApplicationScopeIDParameter ApplicationScopeID {
            get
            {
                if (_applicationScopeID == null)
                {
                    _applicationScopeID = new ApplicationScopeIDParameter();
                }
                return _applicationScopeID;
            }
            set
            {
                _applicationScopeID = value;
            }
        }

        /// <summary>
        /// A replacement built here never enters any instance's _paramsList.
        /// </summary>
        [DataMemberAttribute()]
        public static CreatedDatetimeParameter CreatedDatetime {
            get
            {
                if (_createdDatetime == null)
                {
                    _createdDatetime = new CreatedDatetimeParameter();
                }
                return _createdDatetime;
            }
            set
            {
                _createdDatetime = value;
            }
        }

        /// <summary>
        /// A DBID rebuilt after a null assignment drops the SetVariables role.
        /// </summary>
        [DataMemberAttribute()]
        public static DBIDParameter DBID {
            get
            {
                if (_dBID == null)
                {
                    _dBID = new DBIDParameter();
                }
                return _dBID;
            }
            set
            {
                _dBID = value;
            }
        }

        /// <summary>
        /// LatestOnly rebuilt after null likewise loses SetVariables.
        /// </summary>
        [DataMemberAttribute()]
        public static LatestOnlyParameter LatestOnly {
            get
            {
                if (_latestOnly == null)
                {
                    _latestOnly = new LatestOnlyParameter();
                }
                return _latestOnly;
            }
            set
            {
                _latestOnly = value;
            }
        }

        /// <summary>
        /// Adds ten new objects in the order that enumeration returns them, with roles that mirror
        /// the static initializers; each instance gets its own objects.
        /// </summary>
        public SearchActivityVersionsQueryParameters() {
			_paramsList.Add(new ActivityGuidParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityTypeIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityVersionGuidParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityVersionIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ApplicationScopeIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new CreatedDatetimeParameter { Role = ParameterRole.WhereClause });
			// This entry and LatestOnly are the two SetVariables parameters.
			_paramsList.Add(new DBIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new LatestOnlyParameter { Role = ParameterRole.SetVariables });
		}
	}
}
