using System;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity Type ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityTypeIDParameter
    : IdentifyingNumberParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityTypeIDParameter()
        {
            // A fixed identity agreed with the service.
            _name = "ActivityTypeID";
            _id = 153;
        } // end of default ctor
    } // end of class

} // end of namespace
