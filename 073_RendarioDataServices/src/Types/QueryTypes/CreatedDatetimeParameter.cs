namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Create Date/Time Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class CreatedDatetimeParameter
    : DatetimeParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public CreatedDatetimeParameter()
        {
            // Name and ID are what client and service match on. Changing either breaks that
            // agreement.
            _name = "CreatedDatetime";
            _id = 1;
        } // end of default ctor
    } // end of class

} // end of namespace
