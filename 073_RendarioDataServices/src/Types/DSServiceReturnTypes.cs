/*
 * Defines the result objects that data-service save, update and delete operations hand back to
 * callers. Most are data contracts built on the ReturnVals base, which carries the ElementID of
 * the affected element, and each subclass adds the IDs or details its operation produces. Save
 * results can report per-computer failures as DSException values. The KnownType lists let those
 * exception subclasses be serialized and deserialized through base-typed members.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The KnownType list lets DataContractSerializer carry any of these exception subclasses as
    /// values of the Errors dictionary, whose declared type is only DSException.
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
    public class SaveSystemConfigResult
    {
        [DataMember]
        public DSID InstrumentID { get; set; }
        /// <summary>
        /// Failures are keyed by a string paired with a ComputerRole, so one save can report a
        /// separate exception for each computer and role it touched.
        /// </summary>
        [DataMember]
        public IDictionary<DsTuple<string, ComputerRole>, DSException> Errors { get; set; }
        [DataMember]
        public IDictionary<DataOperationType, int> RecordCounts { get; set; }
    }

    [DataContract]
    public abstract class ReturnVals
    {
        [DataMember]
        public DSID ElementID { get; set; }
    }

    [DataContract]
    public class SaveActivityExecutionReturnVals : ReturnVals
    {
        [DataMember]
        public DSID MetadataID { get; set; }

        [DataMember]
        public DSID PropertySetID { get; set; }
    }

    [DataContract]
    public class SaveFileReturnVals : ReturnVals
    {
        [DataMember]
        public DSID MetadataID { get; set; }
        [DataMember]
        public string MetadataCacheFilePath { get; set; }
    }

    /// <summary>
    /// Exception is registered as a known type because Exceptions is declared as a List of
    /// Exception.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Exception))]
    public class UpdateDSPackageInfoReturnVals : ReturnVals
    {
        [DataMember]
        public DSPackageInfo DsPackageInfo { get; set; }

        [DataMember]
        public List<Exception> Exceptions { get; set; }
    }

    /// <summary>
    /// Unlike the other result types here, this class carries no DataContract attribute.
    /// </summary>
    public class DeleteElementReturnVals
    {
        public int RowsDeletedCt { get; set; }
        public Guid DeletionBatchGuid { get; set; }
    }
}
