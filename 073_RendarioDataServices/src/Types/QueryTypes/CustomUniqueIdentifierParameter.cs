namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Custom Unique Identifier Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class CustomUniqueIdentifierParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public CustomUniqueIdentifierParameter()
        {
            // Name and ID identify this parameter on the wire. The ID must not be reused by
            // another parameter.
            _name = "CustomUniqueIdentifier";
            _id = 3;
        } // end of default ctor
    } // end of class

} // end of namespace
