namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Offset Y Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class OffsetYParameter
    : FloatParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public OffsetYParameter()
        {
            // The fixed wire identity, paired with OffsetX at 155.
            _name = "OffsetY";
            _id = 156;
        } // end of default ctor
    } // end of class

} // end of namespace
