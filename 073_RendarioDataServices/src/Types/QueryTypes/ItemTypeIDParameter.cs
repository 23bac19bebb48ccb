using System;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Item Type ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ItemTypeIDParameter
    : IdentifyingNumberParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ItemTypeIDParameter()
        {
            // The service expects this name and ID.
            _name = "ItemTypeID";
            _id = 24;
        } // end of default ctor
    } // end of class

} // end of namespace
