namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Update Status Date/Time Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class StatusUpdatedDatetimeParameter
    : DatetimeParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public StatusUpdatedDatetimeParameter()
        {
            // Fixed name and ID shared by both sides. Do not change them without updating the
            // service.
            _name = "StatusUpdatedDatetime";
            _id = 2;
        } // end of default ctor
    } // end of class

} // end of namespace
