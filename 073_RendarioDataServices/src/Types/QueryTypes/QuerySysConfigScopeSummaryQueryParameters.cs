/*
 * Declares the parameter set for a query whose two parameters, DBID and SysConfigScopeID, are both
 * in the WhereClause role. Static properties hand out class-wide objects, and the constructor adds
 * separate new ones to _paramsList.
 */
namespace Rendario.DataServices.Types.QueryTypes
{
    [System.Runtime.Serialization.DataContract]
    public partial class QuerySysConfigScopeSummaryQueryParameters
		: QueryParameters
    {
        /// <summary>
        /// WHERE Clause Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static DBIDParameter DBID
        {
            get
            {
                if (_dBID == null)
                {
                    // This runs only after DBID was set to null, and this class gives the new
                    // object no WhereClause role.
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
        /// WHERE Clause Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static SysConfigScopeIDParameter SysConfigScopeID
        {
            get
            {
                if (_sysConfigScopeID == null)
                {
                    _sysConfigScopeID = new SysConfigScopeIDParameter();
                }
                return _sysConfigScopeID;
            }
            set
            {
                _sysConfigScopeID = value;
            }
        }

		public QuerySysConfigScopeSummaryQueryParameters()
		{
			_paramsList.Add(new DBIDParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new SysConfigScopeIDParameter { Role = ParameterRole.WhereClause });
		} // end of ctor

        /// <summary>
        /// DBID is WhereClause here, while two other parameter sets use SetVariables for it. Static
        /// fields are per class, so these roles never clash.
        /// </summary>
        private static DBIDParameter _dBID = new DBIDParameter { Role = ParameterRole.WhereClause };

        private static SysConfigScopeIDParameter _sysConfigScopeID = new SysConfigScopeIDParameter { Role = ParameterRole.WhereClause };

    } // end of class
} // end of namespace
