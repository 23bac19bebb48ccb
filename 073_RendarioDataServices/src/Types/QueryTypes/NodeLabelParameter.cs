namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Node Label Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class NodeLabelParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public NodeLabelParameter()
        {
            // Changing the name or ID breaks agreement with the service.
            _name = "NodeLabel";
            _id = 14;
        } // end of default ctor
    } // end of class

} // end of namespace
