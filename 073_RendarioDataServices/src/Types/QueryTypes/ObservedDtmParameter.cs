namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Item Observation Date/Time Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ObservedDtmParameter
    : DatetimeParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ObservedDtmParameter()
        {
            // Both sides match this parameter by name and ID.
            _name = "ObservedDtm";
            _id = 23;
        } // end of default ctor
    } // end of class

} // end of namespace
