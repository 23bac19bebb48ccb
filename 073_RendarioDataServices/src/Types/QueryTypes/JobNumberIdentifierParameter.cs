namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Job Number Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class JobNumberIdentifierParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public JobNumberIdentifierParameter()
        {
            // The name and ID are fixed by agreement with the service. Renaming the class does not
            // change them.
            _name = "JobNumberIdentifier";
            _id = 5;
        } // end of default ctor
    } // end of class

} // end of namespace
