namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Site Activity Exec ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class SiteActivityExecIDParameter
    : DSIDParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public SiteActivityExecIDParameter()
        {
            // A fixed identity agreed with the service side.
            _name = "SiteActivityExecID";
            _id = 167;
        } // end of default ctor
    } // end of class

} // end of namespace
