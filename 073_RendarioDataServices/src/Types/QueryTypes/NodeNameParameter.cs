namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Node Name Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class NodeNameParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public NodeNameParameter()
        {
            // The fixed identity shared with the service.
            _name = "NodeName";
            _id = 164;
        } // end of default ctor
    } // end of class

} // end of namespace
