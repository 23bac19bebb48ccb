using System;

namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// File Type ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class FileTypeIDParameter
    : IdentifyingNumberParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public FileTypeIDParameter()
        {
            // The service expects this exact identity.
            _name = "FileTypeID";
            _id = 18;
        } // end of default ctor
    } // end of class

} // end of namespace
