using System;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity Version ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityVersionIDParameter
    : DSIDParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityVersionIDParameter()
        {
            // Name and ID must stay exactly as the service expects them.
            _name = "ActivityVersionID";
            _id = 8;
        } // end of default ctor
    } // end of class

} // end of namespace
