using System;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Activity Version GUID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class ActivityVersionGuidParameter
    : GuidParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public ActivityVersionGuidParameter()
        {
            // The wire name and ID. Keep them in step with the service definition.
            _name = "ActivityVersionGuid";
            _id = 12;
        } // end of default ctor
    } // end of class

} // end of namespace
