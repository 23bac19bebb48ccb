namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity GUID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityGuidParameter
    : GuidParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityGuidParameter()
        {
            // Client and service agree on this name and ID.
            _name = "ActivityGuid";
            _id = 11;
        } // end of default ctor
    } // end of class

} // end of namespace
