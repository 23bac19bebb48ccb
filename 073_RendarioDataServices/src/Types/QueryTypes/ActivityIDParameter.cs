namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityIDParameter
    : DSIDParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityIDParameter()
        {
            // The wire identity is set here. Altering the ID breaks matching with the service.
            _name = "ActivityID";
            _id = 7;
        } // end of default ctor
    } // end of class

} // end of namespace
