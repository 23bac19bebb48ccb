namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Recursion Depth Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class RecursionDepthParameter
    : IntParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public RecursionDepthParameter()
        {
            // The IDs do not run on from 26. This one is 152 and must stay as agreed.
            _name = "RecursionDepth";
            _id = 152;
        } // end of default ctor
    } // end of class

} // end of namespace
