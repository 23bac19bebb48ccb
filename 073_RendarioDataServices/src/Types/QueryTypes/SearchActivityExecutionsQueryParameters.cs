/*
 * Describes the searchable fields of an activity-execution query in two parallel forms. Static
 * fields, created once with their Role when the type is first used, back static properties shared
 * by every caller, and each constructed instance fills the inherited _paramsList with its own
 * fresh parameter objects. Both sets hold the same seventeen types with matching roles, but they
 * are separate objects, so a change made through a static property does not reach any instance's
 * list. DBID, FilterAgentID and TopN take the SetVariables role, and the rest take WhereClause.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types.QueryTypes {
	/// <summary>
	/// Because it derives from QueryParameters, enumeration and Count see only the seventeen
	/// constructor entries and never the static fields.
	/// </summary>
	[DataContractAttribute()]
	public class SearchActivityExecutionsQueryParameters : QueryParameters {
		/// <summary>
		/// Static initializers run once for the type, so this object and its siblings are shared by
		/// all code that reads the static properties.
		/// </summary>
		static ActivityExecutionStatusParameter _activityExecutionStatus = new ActivityExecutionStatusParameter() { Role = ParameterRole.WhereClause };
		static ActivityIDParameter _activityID = new ActivityIDParameter() { Role = ParameterRole.WhereClause };
		static ActivityNameParameter _activityName = new ActivityNameParameter() { Role = ParameterRole.WhereClause };
		static ActivityVersionIDParameter _activityVersionID = new ActivityVersionIDParameter() { Role = ParameterRole.WhereClause };
		static ApplicationScopeIDParameter _applicationScopeID = new ApplicationScopeIDParameter() { Role = ParameterRole.WhereClause };
		static CreatedDatetimeParameter _createdDatetime = new CreatedDatetimeParameter() { Role = ParameterRole.WhereClause };
		static CustomUniqueIdentifierParameter _customUniqueIdentifier = new CustomUniqueIdentifierParameter() { Role = ParameterRole.WhereClause };
		/// <summary>
		/// DBID gets SetVariables rather than WhereClause, the same role as its copy in the
		/// constructor.
		/// </summary>
		static DBIDParameter _dBID = new DBIDParameter() { Role = ParameterRole.SetVariables };
		/// <summary>
		/// FilterAgentID is the second SetVariables parameter.
		/// </summary>
		static FilterAgentIDParameter _filterAgentID = new FilterAgentIDParameter() { Role = ParameterRole.SetVariables };
		static InputElementIDParameter _inputElementID = new InputElementIDParameter() { Role = ParameterRole.WhereClause };
		static JobNumberIdentifierParameter _jobNumberIdentifier = new JobNumberIdentifierParameter() { Role = ParameterRole.WhereClause };
		static NodeNameParameter _nodeName = new NodeNameParameter() { Role = ParameterRole.WhereClause };
		static ReportingRoleIDParameter _reportingRoleID = new ReportingRoleIDParameter() { Role = ParameterRole.WhereClause };
		static StatusIsTerminalParameter _statusIsTerminal = new StatusIsTerminalParameter() { Role = ParameterRole.WhereClause };
		static StatusUpdatedDatetimeParameter _statusUpdatedDatetime = new StatusUpdatedDatetimeParameter() { Role = ParameterRole.WhereClause };
		/// <summary>
		/// TopN is the third and last SetVariables parameter.
		/// </summary>
		static TopNParameter _topN = new TopNParameter() { Role = ParameterRole.SetVariables };
		static UserNameParameter _userName = new UserNameParameter() { Role = ParameterRole.WhereClause };

        /// <summary>
        /// Each static property returns its backing field and rebuilds it when the field has been
        /// set to null.
        /// </summary>
        [DataMemberAttribute()]
        public static ActivityExecutionStatusParameter ActivityExecutionStatus {
            get
            {
                // For example, after ActivityExecutionStatus = null the next read lands here and
                // creates a parameter without the WhereClause role set by the field initializer;
                // its Role is whatever its own constructor leaves.
                if (_activityExecutionStatus == null)
                {
                    _activityExecutionStatus = new ActivityExecutionStatusParameter();
                }
                return _activityExecutionStatus;
            }
            set
            {
                // Null is accepted without a check, and because the field is static the new value
                // replaces the object for every reader.
                _activityExecutionStatus = value;
            }
        }

        /// <summary>
        /// Follows the same get-or-create rule; the static ActivityIDParameter and the one in an
        /// instance's list are distinct objects.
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
        /// A rebuilt ActivityNameParameter loses the WhereClause role, just as in the
        /// ActivityExecutionStatus case.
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
        /// Reading this after a null assignment yields a new ActivityVersionIDParameter without
        /// WhereClause.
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
        /// Shares the lazy rebuild, and assigning it changes the value for all callers, not for one
        /// query.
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
        /// A replacement CreatedDatetimeParameter built here is not added to any instance's
        /// _paramsList.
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
        /// Same pattern; the getter never returns null, even right after null has been assigned.
        /// </summary>
        [DataMemberAttribute()]
        public static CustomUniqueIdentifierParameter CustomUniqueIdentifier {
            get
            {
                if (_customUniqueIdentifier == null)
                {
                    _customUniqueIdentifier = new CustomUniqueIdentifierParameter();
                }
                return _customUniqueIdentifier;
            }
            set
            {
                _customUniqueIdentifier = value;
            }
        }

        /// <summary>
        /// A DBID rebuilt after a null assignment loses the SetVariables role from its initializer.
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
        /// As with DBID, a rebuilt FilterAgentID drops its SetVariables role.
        /// </summary>
        [DataMemberAttribute()]
        public static FilterAgentIDParameter FilterAgentID {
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

        /// <summary>
        /// Lazy rebuild as above; a fresh InputElementIDParameter carries no WhereClause role.
        /// </summary>
        [DataMemberAttribute()]
        public static InputElementIDParameter InputElementID {
            get
            {
                if (_inputElementID == null)
                {
                    _inputElementID = new InputElementIDParameter();
                }
                return _inputElementID;
            }
            set
            {
                _inputElementID = value;
            }
        }

        /// <summary>
        /// Same get-or-create rule for the job number parameter.
        /// </summary>
        [DataMemberAttribute()]
        public static JobNumberIdentifierParameter JobNumberIdentifier {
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

        /// <summary>
        /// A NodeNameParameter set here is not seen by the parameter list of any instance.
        /// </summary>
        [DataMemberAttribute()]
        public static NodeNameParameter NodeName {
            get
            {
                if (_nodeName == null)
                {
                    _nodeName = new NodeNameParameter();
                }
                return _nodeName;
            }
            set
            {
                _nodeName = value;
            }
        }

        /// <summary>
        /// Follows the shared pattern; the initializer's WhereClause role survives only until null
        /// is assigned.
        /// </summary>
        [DataMemberAttribute()]
        public static ReportingRoleIDParameter ReportingRoleID {
            get
            {
                if (_reportingRoleID == null)
                {
                    _reportingRoleID = new ReportingRoleIDParameter();
                }
                return _reportingRoleID;
            }
            set
            {
                _reportingRoleID = value;
            }
        }

        /// <summary>
        /// Same lazy rebuild for StatusIsTerminal.
        /// </summary>
        [DataMemberAttribute()]
        public static StatusIsTerminalParameter StatusIsTerminal {
            get
            {
                if (_statusIsTerminal == null)
                {
                    _statusIsTerminal = new StatusIsTerminalParameter();
                }
                return _statusIsTerminal;
            }
            set
            {
                _statusIsTerminal = value;
            }
        }

        /// <summary>
        /// Rebuilt only when null, and then without WhereClause.
        /// </summary>
        [DataMemberAttribute()]
        public static StatusUpdatedDatetimeParameter StatusUpdatedDatetime {
            get
            {
                if (_statusUpdatedDatetime == null)
                {
                    _statusUpdatedDatetime = new StatusUpdatedDatetimeParameter();
                }
                return _statusUpdatedDatetime;
            }
            set
            {
                _statusUpdatedDatetime = value;
            }
        }

        /// <summary>
        /// A TopN rebuilt after a null assignment drops SetVariables, the role the field
        /// initializer gave it.
        /// </summary>
        [DataMemberAttribute()]
        public static TopNParameter TopN {
            get
            {
                if (_topN == null)
                {
                    _topN = new TopNParameter();
                }
                return _topN;
            }
            set
            {
                _topN = value;
            }
        }

        /// <summary>
        /// Last of the seventeen properties, with the same get-or-create rule.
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
        /// Builds seventeen new parameter objects in the order that enumeration returns them, with
        /// roles that repeat the static initializers; each instance owns its objects, so editing
        /// one query's parameters leaves other instances and the static properties unchanged.
        /// </summary>
        public SearchActivityExecutionsQueryParameters() {
			_paramsList.Add(new ActivityExecutionStatusParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ActivityVersionIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ApplicationScopeIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new CreatedDatetimeParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new CustomUniqueIdentifierParameter { Role = ParameterRole.WhereClause });
			// This entry, FilterAgentID and TopN are the instance's SetVariables parameters.
			_paramsList.Add(new DBIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new FilterAgentIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new InputElementIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new JobNumberIdentifierParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new NodeNameParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new ReportingRoleIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new StatusIsTerminalParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new StatusUpdatedDatetimeParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new TopNParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new UserNameParameter { Role = ParameterRole.WhereClause });
		}
	}
}
