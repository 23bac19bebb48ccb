namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Application Scope ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ApplicationScopeIDParameter
    : IdentifyingNumberParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ApplicationScopeIDParameter()
        {
            // The service matches on this name and ID.
            _name = "ApplicationScopeID";
            _id = 159;
        } // end of default ctor
    } // end of class

} // end of namespace
