/*
 * Data-contract result of deleting a system configuration scope, carrying only the affected row
 * count.
 */
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The KnownType list registers each DS exception type with the data-contract serializer, so
    /// any of them is recognized when it appears in data read or written alongside this result. A
    /// type missing from the list is rejected by the serializer.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DSException))]
    [KnownType(typeof(DSIOException))]
    [KnownType(typeof(DSDataReadException))]
    [KnownType(typeof(DSUnexpectedNumberOfRecordsException))]
    [KnownType(typeof(DSDataNotFoundException))]
    [KnownType(typeof(DSDataWriteException))]    
    [KnownType(typeof(DSUniquenessViolationException))]
    [KnownType(typeof(DSConstraintViolationException))]
    [KnownType(typeof(DSReadOnlyViolationException))]    
    [KnownType(typeof(DSDataDeleteException))]
    [KnownType(typeof(DSDependentRecordsExistException))]
    [KnownType(typeof(DSDeleteDisallowedException))]
    [KnownType(typeof(DSDeleteDisallowedForStateException))]
    [KnownType(typeof(DSArgumentException))]
    [KnownType(typeof(DSConversionException))]
    [KnownType(typeof(DSInfrastructureException))]
    [KnownType(typeof(DSCommunicationException))]
    [KnownType(typeof(DSInvalidStateException))]
    [KnownType(typeof(DSNotImplementedException))]
    [KnownType(typeof(DSSecurityException))]
    [KnownType(typeof(DSUnAuthorizedAccess))]
    [KnownType(typeof(DSTimeoutException))]
    public class DeleteSystemConfigScopeResult
    {
        [DataMember]
        public int RowsAffected { get; set; }
    }
}
