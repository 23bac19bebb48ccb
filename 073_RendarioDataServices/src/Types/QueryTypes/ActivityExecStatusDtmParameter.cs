namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity Execution Status Date/Time Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityExecStatusDtmParameter
    : DatetimeParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityExecStatusDtmParameter()
        {
            // The wire identity. Changing it breaks matching.
            _name = "ActivityExecStatusDtm";
            _id = 170;
        } // end of default ctor
    } // end of class

} // end of namespace
