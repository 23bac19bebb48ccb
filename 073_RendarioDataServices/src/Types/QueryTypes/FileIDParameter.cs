namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// File ID Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class FileIDParameter
    : DSIDParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public FileIDParameter()
        {
            // Both sides agree on this name and ID.
            _name = "FileID";
            _id = 161;
        } // end of default ctor
    } // end of class

} // end of namespace
