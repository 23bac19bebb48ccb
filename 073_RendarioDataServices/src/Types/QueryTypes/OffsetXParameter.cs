namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Offset X Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class OffsetXParameter
    : FloatParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public OffsetXParameter()
        {
            // The service expects this exact name and ID.
            _name = "OffsetX";
            _id = 155;
        } // end of default ctor
    } // end of class

} // end of namespace
