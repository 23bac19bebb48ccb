namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Container Custom Unique ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class Container_CustomUniqueIdParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public Container_CustomUniqueIdParameter()
        {
            // The name keeps its underscore exactly as the service expects it.
            _name = "Container_CustomUniqueId";
            _id = 21;
        } // end of default ctor
    } // end of class

} // end of namespace
