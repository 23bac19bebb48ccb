namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Root Activity Exec Lot ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class RootActivityExecLotIDParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public RootActivityExecLotIDParameter()
        {
            // A stable identity shared by client and service.
            _name = "RootActivityExecLotID";
            _id = 158;
        } // end of default ctor
    } // end of class

} // end of namespace
