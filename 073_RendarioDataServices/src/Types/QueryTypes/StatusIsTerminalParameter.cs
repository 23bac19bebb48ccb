namespace Rendario.DataServices.Types.QueryTypes
{
    /// <summary>
    /// Status Is Terminal Parameter
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public partial class StatusIsTerminalParameter
    : BooleanParameter
    {

        /// <summary>
        /// default ctor
        /// </summary>
        public StatusIsTerminalParameter()
        {
            // The fixed identity of this boolean parameter, shared with the service.
            _name = "StatusIsTerminal";
            _id = 10;
        } // end of default ctor
    } // end of class

} // end of namespace
