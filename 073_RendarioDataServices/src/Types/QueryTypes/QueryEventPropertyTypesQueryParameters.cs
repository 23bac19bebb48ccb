/*
 * Declares the parameter set for a query with two parameters in different roles: LatestStatusDtm
 * in the WhereClause role and LatestStatusLowerBoundDtm in the SetVariables role. Static
 * properties return shared class-wide objects, while the constructor appends its own new pair to
 * _paramsList.
 */
namespace Rendario.DataServices.Types.QueryTypes
{
    [System.Runtime.Serialization.DataContract]
    public partial class QueryEventPropertyTypesQueryParameters
		: QueryParameters
    {
        /// <summary>
        /// WHERE Clause Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static LatestStatusDtmParameter LatestStatusDtm
        {
            get
            {
                if (_latestStatusDtm == null)
                {
                    // This is reached only after a null assignment, and this class sets no Role on
                    // the new object, unlike the initializer's WhereClause instance.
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
        public static LatestStatusLowerBoundDtmParameter LatestStatusLowerBoundDtm
        {
            get
            {
                if (_latestStatusLowerBoundDtm == null)
                {
                    _latestStatusLowerBoundDtm = new LatestStatusLowerBoundDtmParameter();
                }
                return _latestStatusLowerBoundDtm;
            }
            set
            {
                _latestStatusLowerBoundDtm = value;
            }
        }

		public QueryEventPropertyTypesQueryParameters()
		{
			// The two entries have different roles, so each must be kept equal to the role on the
			// static field and summary for the same parameter.
			_paramsList.Add(new LatestStatusDtmParameter { Role = ParameterRole.WhereClause });
			_paramsList.Add(new LatestStatusLowerBoundDtmParameter { Role = ParameterRole.SetVariables });
		} // end of ctor

        private static LatestStatusDtmParameter _latestStatusDtm = new LatestStatusDtmParameter { Role = ParameterRole.WhereClause };

        private static LatestStatusLowerBoundDtmParameter _latestStatusLowerBoundDtm = new LatestStatusLowerBoundDtmParameter { Role = ParameterRole.SetVariables };

    } // end of class
} // end of namespace
