namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Site Activity Execution Node Name Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class SiteActivityExecNodeNameParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public SiteActivityExecNodeNameParameter()
        {
            // Both sides match on this exact name and ID.
            _name = "SiteActivityExecNodeName";
            _id = 169;
        } // end of default ctor
    } // end of class

} // end of namespace
