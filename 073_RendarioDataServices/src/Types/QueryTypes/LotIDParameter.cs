namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Lot ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class LotIDParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public LotIDParameter()
        {
            // The service keys on this name and ID.
            _name = "LotID";
            _id = 163;
        } // end of default ctor
    } // end of class

} // end of namespace
