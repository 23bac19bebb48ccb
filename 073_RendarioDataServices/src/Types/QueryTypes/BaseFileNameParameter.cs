namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Base File Name Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class BaseFileNameParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public BaseFileNameParameter()
        {
            // The fixed name and ID used on both sides.
            _name = "BaseFileName";
            _id = 17;
        } // end of default ctor
    } // end of class

} // end of namespace
