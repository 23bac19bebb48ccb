namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Item Custom Unique ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class Item_CustomUniqueIDParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public Item_CustomUniqueIDParameter()
        {
            // The exact spelling, including the underscore, is part of the agreement.
            _name = "Item_CustomUniqueID";
            _id = 26;
        } // end of default ctor
    } // end of class

} // end of namespace
