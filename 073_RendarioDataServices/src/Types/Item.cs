/*
 * A saveable, deletable item element with a type, locations, a security context and structure
 * types. The KnownType list lets the data contract serializer handle each listed location and
 * location-collection subtype. GetByIdentifier looks an item up through the static service when a
 * session handle exists, and otherwise through DSInstance.Service. The first time Results is read,
 * it runs a results-by-activity-execution search keyed on the item's CustomUniqueID label and
 * keeps the returned list.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    [DataContract]
    [KnownType(typeof(LocationBase))]
    [KnownType(typeof(LocationXY))]
    [KnownType(typeof(LocationXYZ))]
    [KnownType(typeof(LocationXYZRTT))]
    [KnownType(typeof(LocationEnumerated))]
    [KnownType(typeof(LocationIndexed))]
    [KnownType(typeof(LocationRowColumn))]
    [KnownType(typeof(LocationMetrologyPoint))]
    [KnownType(typeof(LocationCollection))]
    [KnownType(typeof(LocationCollectionXY))]
    [KnownType(typeof(LocationCollectionXYZ))]
    [KnownType(typeof(LocationCollectionXYZRTT))]
    [KnownType(typeof(LocationCollectionEnumerated))]
    [KnownType(typeof(LocationCollectionIndexed))]
    [KnownType(typeof(LocationCollectionRowColumn))]
    [KnownType(typeof(LocationCollectionMetrologyPoint))]
    [KnownType(typeof(LocationCollectionRegionOfInterest))]
    [KnownType(typeof(LocationCollectionDefect))]
    public partial class Item : Element, ISaveable, IDeletable
    {
        public void Save()
        {
            Service.ItemMethods.SaveItem(this);
        }

        public static Item GetByIdentifier(Identifier identifier)
        {
            Item item = null;
            // Whenever its SessionHandle is non-null, the static instance takes precedence over
            // DSInstance.Service.
            if (StaticService.SessionHandle != null)
            {
                item = StaticService.Instance.ItemMethods.GetItem_ByIdentifer(identifier);
            }
            else
            {
                item = DSInstance.Service.ItemMethods.GetItem_ByIdentifer(identifier);
            }
            return item;
        }

        private List<ResultBase> results;
        public List<ResultBase> Results
        {
            get
            {
                // No query runs when the label is missing, so Results stays null. A null search
                // result is not cached either, so the next read queries again.
                if (results == null && this.Labels[IdentifierType.CustomUniqueID] != null)
                {
                    Query q = new Query(Rendario.DataServices.Types.QueryTypes.QueryType.SearchResultsByActivityExecution);
                    q.AddArgument(Rendario.DataServices.Types.QueryTypes.SearchResultsByActivityExecutionQueryParameters.Item_CustomUniqueID, Rendario.DataServices.Types.QueryTypes.Operator.Equal, Labels[IdentifierType.CustomUniqueID].Value);
                    results = Service.QueryMethods.SearchResults(q);
                }

                return results;
            }
        }

        internal override ElementType ElementType
        {
            get { return ElementType.Item; }
        }

        public Item()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves Type at its enum default.
        /// </summary>
        public Item(ItemType type)
        {
            this.Type = type;
        }

        [DataMember]
        public ItemType Type { get; set; }

        [DataMember]
        public LocationCollection Locations
        {
            get { return _locations; }
            set { _locations = value; }
        }

        [DataMember]
        public long SecurityContextID
        {
            get { return _securityContextID; }
            set { _securityContextID = value; }
        }

        [DataMember]
        public StructureType StructureType { get; set; }

        [DataMember]
        public StructureType MetrologyType { get; set; }
    }
}
