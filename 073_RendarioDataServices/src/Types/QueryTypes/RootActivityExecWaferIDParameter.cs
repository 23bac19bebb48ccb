namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Root Activity Exec Wafer ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class RootActivityExecWaferIDParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public RootActivityExecWaferIDParameter()
        {
            // Name and ID must match the service definition.
            _name = "RootActivityExecWaferID";
            _id = 157;
        } // end of default ctor
    } // end of class

} // end of namespace
