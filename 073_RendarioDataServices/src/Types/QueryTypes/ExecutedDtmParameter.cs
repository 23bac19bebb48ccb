namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Item Execution Date/Time Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ExecutedDtmParameter
    : DatetimeParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ExecutedDtmParameter()
        {
            // A fixed name and ID shared with the service.
            _name = "ExecutedDtm";
            _id = 22;
        } // end of default ctor
    } // end of class

} // end of namespace
