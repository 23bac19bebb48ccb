namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Parent ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ParentIDParameter
    : DSIDParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ParentIDParameter()
        {
            // Both sides key on this name and ID.
            _name = "ParentID";
            _id = 19;
        } // end of default ctor
    } // end of class

} // end of namespace
