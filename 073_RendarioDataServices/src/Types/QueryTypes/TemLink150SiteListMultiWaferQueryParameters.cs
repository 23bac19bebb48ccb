/*
 * Declares the parameter set for a query with SlotMapXml in the SetVariables role and StartedDtm
 * in the WhereClause role. Static properties expose shared class-wide objects, and each
 * constructor call appends its own new pair to _paramsList.
 */
namespace Rendario.DataServices.Types.QueryTypes
{
    [System.Runtime.Serialization.DataContract]
    public partial class TemLink150SiteListMultiWaferQueryParameters
		: QueryParameters
    {
        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static SlotMapXmlParameter SlotMapXml
        {
            get
            {
                if (_slotMapXml == null)
                {
                    _slotMapXml = new SlotMapXmlParameter();
                }
                return _slotMapXml;
            }
            set
            {
                _slotMapXml = value;
            }
        }

        /// <summary>
        /// WHERE Clause Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static StartedDtmParameter StartedDtm
        {
            get
            {
                if (_startedDtm == null)
                {
                    // This is reached only after StartedDtm is set to null, and this class gives
                    // the replacement no WhereClause role.
                    _startedDtm = new StartedDtmParameter();
                }
                return _startedDtm;
            }
            set
            {
                _startedDtm = value;
            }
        }

		public TemLink150SiteListMultiWaferQueryParameters()
		{
			_paramsList.Add(new SlotMapXmlParameter { Role = ParameterRole.SetVariables });
			// The roles differ within this list, so this entry must stay WhereClause to match its
			// static field and summary.
			_paramsList.Add(new StartedDtmParameter { Role = ParameterRole.WhereClause });
		} // end of ctor

        private static SlotMapXmlParameter _slotMapXml = new SlotMapXmlParameter { Role = ParameterRole.SetVariables };

        private static StartedDtmParameter _startedDtm = new StartedDtmParameter { Role = ParameterRole.WhereClause };

    } // end of class
} // end of namespace
