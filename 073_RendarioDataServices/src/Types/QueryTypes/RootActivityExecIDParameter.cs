namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Root Activity Execution ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class RootActivityExecIDParameter
    : DSIDParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public RootActivityExecIDParameter()
        {
            // The service looks this parameter up by this name and ID.
            _name = "RootActivityExecID";
            _id = 16;
        } // end of default ctor
    } // end of class

} // end of namespace
