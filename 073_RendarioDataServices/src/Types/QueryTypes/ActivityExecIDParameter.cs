namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity Execution ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityExecIDParameter
    : DSIDParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityExecIDParameter()
        {
            // This name and ID pair is what the service matches.
            _name = "ActivityExecID";
            _id = 13;
        } // end of default ctor
    } // end of class

} // end of namespace
