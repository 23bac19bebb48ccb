namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// User Name Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class UserNameParameter
    : StringParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public UserNameParameter()
        {
            // The wire identity must stay stable.
            _name = "UserName";
            _id = 20;
        } // end of default ctor
    } // end of class

} // end of namespace
