namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity Execution Date/Time Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityExecDtmParameter
    : DatetimeParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityExecDtmParameter()
        {
            // A fixed identity shared by both sides.
            _name = "ActivityExecDtm";
            _id = 15;
        } // end of default ctor
    } // end of class

} // end of namespace
