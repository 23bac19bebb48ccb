/*
 * Declares the parameter set for a query with four SetVariables parameters: ActivityVersionID,
 * DBID, LatestStatusDtm and StartedDtm. Static properties expose shared class-wide instances set
 * up by field initializers, while the constructor appends separate new instances to _paramsList
 * for each object. LatestStatusDtm and StartedDtm are WhereClause parameters in other parameter
 * sets; here both are SetVariables, and per-class static fields keep those differing roles apart.
 */
namespace Rendario.DataServices.Types.QueryTypes
{
    [System.Runtime.Serialization.DataContract]
    public partial class QueryToolReadinessModulesQueryParameters
		: QueryParameters
    {
        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static ActivityVersionIDParameter ActivityVersionID
        {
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
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static DBIDParameter DBID
        {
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
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static LatestStatusDtmParameter LatestStatusDtm
        {
            get
            {
                if (_latestStatusDtm == null)
                {
                    // This is reached only after LatestStatusDtm was set to null, and this class
                    // gives the new object no Role, unlike the initializer's SetVariables one.
                    _latestStatusDtm = new LatestStatusDtmParameter();
                }
                return _latestStatusDtm;
            }
            set
            {
                _latestStatusDtm = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static StartedDtmParameter StartedDtm
        {
            get
            {
                if (_startedDtm == null)
                {
                    _startedDtm = new StartedDtmParameter();
                }
                return _startedDtm;
            }
            set
            {
                _startedDtm = value;
            }
        }

		public QueryToolReadinessModulesQueryParameters()
		{
			// Each instance gets four fresh objects, added in alphabetical order. None of them is
			// the static instance, so values set through the static properties are not in this
			// list.
			_paramsList.Add(new ActivityVersionIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new DBIDParameter { Role = ParameterRole.SetVariables });
			// This entry is SetVariables even though the event property types parameter set uses
			// WhereClause for the same parameter type; keep it equal to the static field's role.
			_paramsList.Add(new LatestStatusDtmParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new StartedDtmParameter { Role = ParameterRole.SetVariables });
		} // end of ctor

        private static ActivityVersionIDParameter _activityVersionID = new ActivityVersionIDParameter { Role = ParameterRole.SetVariables };

        private static DBIDParameter _dBID = new DBIDParameter { Role = ParameterRole.SetVariables };

        /// <summary>
        /// The initializer's role must match the constructor entry, since the getter never assigns
        /// one.
        /// </summary>
        private static LatestStatusDtmParameter _latestStatusDtm = new LatestStatusDtmParameter { Role = ParameterRole.SetVariables };

        private static StartedDtmParameter _startedDtm = new StartedDtmParameter { Role = ParameterRole.SetVariables };

    } // end of class
} // end of namespace
