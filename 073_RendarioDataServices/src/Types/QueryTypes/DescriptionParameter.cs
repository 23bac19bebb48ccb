namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Description Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class DescriptionParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public DescriptionParameter()
        {
            // Both sides rely on this exact name and ID pair.
            _name = "Description";
            _id = 4;
        } // end of default ctor
    } // end of class

} // end of namespace
