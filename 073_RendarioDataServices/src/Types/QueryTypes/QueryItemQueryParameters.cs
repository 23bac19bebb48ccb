/*
 * Defines the where-clause filters for a query over items: eight parameter types, from container
 * and item unique ids to observed time and user name. Each filter exists twice. One copy is a
 * static, class-wide object behind a property that rebuilds it if it has been set to null. The
 * other is a fresh per-instance object that the constructor appends to the inherited _paramsList.
 * Both copies start with Role set to WhereClause, but they are separate objects, so replacing a
 * static property leaves the matching list entry untouched.
 */
using System.Runtime.Serialization;
using Rendario.DataServices.Types;
using Rendario.DataServices.Types.QueryTypes;

namespace Rendario.DataServices.Types.QueryTypes
{
	/// <summary>
	/// _paramsList, used by the constructor, is not declared here and so comes from the base
	/// QueryParameters.
	/// </summary>
	[DataContract]
    public class QueryItemQueryParameters : QueryParameters
    {
        /// <summary>
        /// Static, so a single object is shared by every QueryItemQueryParameters instance and
        /// every thread. It is created once, before the class's static fields are first used,
        /// already tagged WhereClause.
        /// </summary>
        static Container_CustomUniqueIdParameter _container_CustomUniqueId = new Container_CustomUniqueIdParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static Container_CustomUniqueIdParameter Container_CustomUniqueId
        {
            // Null is accepted here. It is never handed back to callers, because the getter
            // replaces it on the next read.
            set
            {
                _container_CustomUniqueId = value;
                
            }
            get 
            {
                // Lazy fallback. After Container_CustomUniqueId = null, the next read builds a new
                // parameter without assigning Role, so it carries whatever Role the parameter
                // type's own constructor gives rather than WhereClause. Later reads return that
                // same rebuilt object until it is set again.
                if (_container_CustomUniqueId == null)
                    _container_CustomUniqueId = new Container_CustomUniqueIdParameter();

                return _container_CustomUniqueId; 
            }
        }

        static DescriptionParameter _description = new DescriptionParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static DescriptionParameter Description
        {
            set
            {
                _description = value;
                
            }
            get 
            {
                // Same null fallback. A rebuilt DescriptionParameter also skips the WhereClause
                // tag that the initializer above applies.
                if (_description == null)
                    _description = new DescriptionParameter();

                return _description; 
            }
        }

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
                if (_item_CustomUniqueID == null)
                    _item_CustomUniqueID = new Item_CustomUniqueIDParameter();

                return _item_CustomUniqueID; 
            }
        }

        static ItemTypeParameter _itemType = new ItemTypeParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ItemTypeParameter ItemType
        {
            set
            {
                _itemType = value;
                
            }
            get 
            {
                if (_itemType == null)
                    _itemType = new ItemTypeParameter();

                return _itemType; 
            }
        }

        static ItemTypeIDParameter _itemTypeID = new ItemTypeIDParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ItemTypeIDParameter ItemTypeID
        {
            set
            {
                _itemTypeID = value;
                
            }
            get 
            {
                // A null ItemTypeID is rebuilt here independently of ItemType; the two filters
                // share no state.
                if (_itemTypeID == null)
                    _itemTypeID = new ItemTypeIDParameter();

                return _itemTypeID; 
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
                if (_jobNumberIdentifier == null)
                    _jobNumberIdentifier = new JobNumberIdentifierParameter();

                return _jobNumberIdentifier; 
            }
        }

        static ObservedDtmParameter _observedDtm = new ObservedDtmParameter { Role = ParameterRole.WhereClause };

		[DataMember]
        public static ObservedDtmParameter ObservedDtm
        {
            set
            {
                _observedDtm = value;
                
            }
            get 
            {
                // As with the other filters, a rebuilt ObservedDtmParameter gets no Role
                // assignment.
                if (_observedDtm == null)
                    _observedDtm = new ObservedDtmParameter();

                return _observedDtm; 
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
                if (_userName == null)
                    _userName = new UserNameParameter();

                return _userName; 
            }
        }

        

		/// <summary>
		/// Every new instance appends eight fresh parameters to the inherited _paramsList, in the
		/// same order the properties are declared. These are different objects from the static
		/// fields, so a value set through, for example, the static Description property does not
		/// appear in the list's DescriptionParameter.
		/// </summary>
		public QueryItemQueryParameters()
        {
            // Each entry is tagged WhereClause explicitly, the same role the static initializers
            // use.
            _paramsList.Add( new Container_CustomUniqueIdParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new DescriptionParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new Item_CustomUniqueIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ItemTypeParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ItemTypeIDParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new JobNumberIdentifierParameter {Role = ParameterRole.WhereClause});
			_paramsList.Add( new ObservedDtmParameter {Role = ParameterRole.WhereClause});
			// Last of the eight entries. A filter added only as a static property, with no line
			// here, would be absent from _paramsList.
			_paramsList.Add( new UserNameParameter {Role = ParameterRole.WhereClause});
			
        }

		

    }
}
