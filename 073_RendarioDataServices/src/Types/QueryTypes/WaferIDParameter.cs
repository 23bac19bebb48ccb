namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Wafer ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class WaferIDParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public WaferIDParameter()
        {
            // A string parameter, identified by this fixed name and ID.
            _name = "WaferID";
            _id = 162;
        } // end of default ctor
    } // end of class

} // end of namespace
