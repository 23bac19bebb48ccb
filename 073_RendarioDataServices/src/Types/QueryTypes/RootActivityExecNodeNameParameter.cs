namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Root Activity Execution Node Name Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class RootActivityExecNodeNameParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public RootActivityExecNodeNameParameter()
        {
            // The service expects exactly this name and ID.
            _name = "RootActivityExecNodeName";
            _id = 166;
        } // end of default ctor
    } // end of class

} // end of namespace
