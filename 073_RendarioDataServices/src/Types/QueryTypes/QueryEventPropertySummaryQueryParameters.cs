/*
 * Defines the parameter set for one query: nine parameters, all in the SetVariables role. Each
 * parameter exists twice: once as a class-wide static object reached through a static property,
 * and once as a per-object instance that the constructor appends to _paramsList. The two copies
 * are separate objects. Assigning to a static property, or changing the object it returns, leaves
 * every list built by the constructor as it was, and each new object gets its own fresh entries.
 * The static objects are shared by every caller of this class in the process.
 */
namespace Rendario.DataServices.Types.QueryTypes
{
    [System.Runtime.Serialization.DataContract]
    public partial class QueryEventPropertySummaryQueryParameters
		: QueryParameters
    {
        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static DBIDParameter DBID
        {
            // The static field initializer has created _dBID before any getter can run, so this
            // branch fires only after a caller has stored null through the setter.
            get
            {
                if (_dBID == null)
                {
                    // This class never assigns a Role to the fallback object: DBID = null followed
                    // by a read of DBID returns a new DBIDParameter, not the initializer's
                    // SetVariables instance.
                    _dBID = new DBIDParameter();
                }
                return _dBID;
            }
            set
            {
                // Because the field is static, the stored value, null included, is what every
                // caller of this class reads next.
                _dBID = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static EndDtmParameter EndDtm
        {
            get
            {
                if (_endDtm == null)
                {
                    _endDtm = new EndDtmParameter();
                }
                return _endDtm;
            }
            set
            {
                _endDtm = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static EventPropertyTypeIDParameter EventPropertyTypeID
        {
            get
            {
                if (_eventPropertyTypeID == null)
                {
                    // Each property in this class follows the same fallback rule: a replacement
                    // made after a null assignment is given no role here.
                    _eventPropertyTypeID = new EventPropertyTypeIDParameter();
                }
                return _eventPropertyTypeID;
            }
            set
            {
                _eventPropertyTypeID = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static EventPropertyTypeIDListParameter EventPropertyTypeIDList
        {
            get
            {
                if (_eventPropertyTypeIDList == null)
                {
                    _eventPropertyTypeIDList = new EventPropertyTypeIDListParameter();
                }
                return _eventPropertyTypeIDList;
            }
            set
            {
                _eventPropertyTypeIDList = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static EventPropertyTypeListParameter EventPropertyTypeList
        {
            get
            {
                if (_eventPropertyTypeList == null)
                {
                    _eventPropertyTypeList = new EventPropertyTypeListParameter();
                }
                return _eventPropertyTypeList;
            }
            set
            {
                _eventPropertyTypeList = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static InstrumentIDParameter InstrumentID
        {
            get
            {
                if (_instrumentID == null)
                {
                    _instrumentID = new InstrumentIDParameter();
                }
                return _instrumentID;
            }
            set
            {
                _instrumentID = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static InstrumentIDListParameter InstrumentIDList
        {
            get
            {
                if (_instrumentIDList == null)
                {
                    _instrumentIDList = new InstrumentIDListParameter();
                }
                return _instrumentIDList;
            }
            set
            {
                _instrumentIDList = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static InstrumentListParameter InstrumentList
        {
            get
            {
                if (_instrumentList == null)
                {
                    _instrumentList = new InstrumentListParameter();
                }
                return _instrumentList;
            }
            set
            {
                _instrumentList = value;
            }
        }

        /// <summary>
        /// SET Variable Parameter
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public static StartDtmParameter StartDtm
        {
            get
            {
                if (_startDtm == null)
                {
                    _startDtm = new StartDtmParameter();
                }
                return _startDtm;
            }
            set
            {
                _startDtm = value;
            }
        }

		public QueryEventPropertySummaryQueryParameters()
		{
			// The constructor adds new objects, not the static instances. Values assigned through
			// the static properties therefore never appear in this object's _paramsList, and each
			// new object starts with its own set.
			_paramsList.Add(new DBIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new EndDtmParameter { Role = ParameterRole.SetVariables });
			// Entries are appended in alphabetical order of parameter name.
			_paramsList.Add(new EventPropertyTypeIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new EventPropertyTypeIDListParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new EventPropertyTypeListParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new InstrumentIDParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new InstrumentIDListParameter { Role = ParameterRole.SetVariables });
			_paramsList.Add(new InstrumentListParameter { Role = ParameterRole.SetVariables });
			// There are nine entries, all SetVariables. Adding a parameter takes a static field, a
			// static property and a line here, each with the same Role and matching the property's
			// summary.
			_paramsList.Add(new StartDtmParameter { Role = ParameterRole.SetVariables });
		} // end of ctor

        /// <summary>
        /// This initializer is the only place the shared DBID instance is given its SetVariables
        /// role.
        /// </summary>
        private static DBIDParameter _dBID = new DBIDParameter { Role = ParameterRole.SetVariables };

        private static EndDtmParameter _endDtm = new EndDtmParameter { Role = ParameterRole.SetVariables };

        private static EventPropertyTypeIDParameter _eventPropertyTypeID = new EventPropertyTypeIDParameter { Role = ParameterRole.SetVariables };

        private static EventPropertyTypeIDListParameter _eventPropertyTypeIDList = new EventPropertyTypeIDListParameter { Role = ParameterRole.SetVariables };

        private static EventPropertyTypeListParameter _eventPropertyTypeList = new EventPropertyTypeListParameter { Role = ParameterRole.SetVariables };

        private static InstrumentIDParameter _instrumentID = new InstrumentIDParameter { Role = ParameterRole.SetVariables };

        private static InstrumentIDListParameter _instrumentIDList = new InstrumentIDListParameter { Role = ParameterRole.SetVariables };

        private static InstrumentListParameter _instrumentList = new InstrumentListParameter { Role = ParameterRole.SetVariables };

        /// <summary>
        /// Static fields belong to their declaring class, so this StartDtm object is not shared
        /// with any other parameter-set class.
        /// </summary>
        private static StartDtmParameter _startDtm = new StartDtmParameter { Role = ParameterRole.SetVariables };

    } // end of class
} // end of namespace
