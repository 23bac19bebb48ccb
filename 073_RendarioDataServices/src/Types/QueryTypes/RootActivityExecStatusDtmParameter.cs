namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Root Activity Execution Status Date/Time Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class RootActivityExecStatusDtmParameter
    : DatetimeParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public RootActivityExecStatusDtmParameter()
        {
            // Client and service match this parameter by this name and ID.
            _name = "RootActivityExecStatusDtm";
            _id = 165;
        } // end of default ctor
    } // end of class

} // end of namespace
