namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity Execution Node Name Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityExecNodeNameParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityExecNodeNameParameter()
        {
            // The service identifies this parameter by this name and ID.
            _name = "ActivityExecNodeName";
            _id = 171;
        } // end of default ctor
    } // end of class

} // end of namespace
