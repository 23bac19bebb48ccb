namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Location Name Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class LocationNameParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public LocationNameParameter()
        {
            // Both sides match on this name and ID.
            _name = "LocationName";
            _id = 154;
        } // end of default ctor
    } // end of class

} // end of namespace
