namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity Name Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityNameParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityNameParameter()
        {
            // Client and service key this parameter by this name and ID.
            _name = "ActivityName";
            _id = 6;
        } // end of default ctor
    } // end of class

} // end of namespace
