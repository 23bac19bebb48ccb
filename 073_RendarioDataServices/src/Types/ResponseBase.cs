/*
 * Abstract data-contract base for service responses carrying a severity status and a message.
 * EnsureCanWriteToDirectoryResponse adds nothing and is registered as a known type, so it can
 * travel where ResponseBase is declared.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    #region EnsureCanWriteToDirectoryResponse class

    public class EnsureCanWriteToDirectoryResponse : ResponseBase
    {
    }

    #endregion end EnsureCanWriteToDirectoryResponse class

    #region ResponseBase

    [DataContract]
    [KnownType(typeof(EnsureCanWriteToDirectoryResponse))]
    public abstract class ResponseBase
    {
        [DataMember]
        public DSSeverity Status { get; set; }

        [DataMember]
        public string Message { get; set; }
    }

    #endregion end ResponseBase
}
