namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Reporting Role ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ReportingRoleIDParameter
    : IdentifyingNumberParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ReportingRoleIDParameter()
        {
            // The wire identity. Keep it unchanged.
            _name = "ReportingRoleID";
            _id = 160;
        } // end of default ctor
    } // end of class

} // end of namespace
