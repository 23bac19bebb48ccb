namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity Execution Status Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityExecutionStatusParameter
    : IntParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityExecutionStatusParameter()
        {
            // The service identifies this integer parameter by this name and ID.
            _name = "ActivityExecutionStatus";
            _id = 9;
        } // end of default ctor
    } // end of class

} // end of namespace
