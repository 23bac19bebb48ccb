namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Site Activity Execution Status Date/Time Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class SiteActivityExecStatusDtmParameter
    : DatetimeParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public SiteActivityExecStatusDtmParameter()
        {
            // Name and ID must stay in step with the service.
            _name = "SiteActivityExecStatusDtm";
            _id = 168;
        } // end of default ctor
    } // end of class

} // end of namespace
