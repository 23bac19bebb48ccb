using System;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Item Type Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ItemTypeParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ItemTypeParameter()
        {
            // Distinct from ItemTypeID, which uses ID 24. The two must not share an ID.
            _name = "ItemType";
            _id = 25;
        } // end of default ctor
    } // end of class

} // end of namespace
