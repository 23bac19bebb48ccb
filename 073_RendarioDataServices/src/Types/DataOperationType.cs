namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The type of operation performed in a task execution step.
    /// </summary>
    public enum DataOperationType
    {
        /// <summary>
        /// The operation type is not known.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A file import operation.
        /// </summary>
        FileImport = 1,
        /// <summary>
        /// A file export operation.
        /// </summary>
        FileExport = 2,
        /// <summary>
        /// A raw data import operation.
        /// </summary>
        RawDataImport = 3,
        /// <summary>
        /// A raw data export operation reading data from a table.
        /// </summary>
        RawDataExportFromTable = 4,
        /// <summary>
        /// A raw data export operation reading data from a query.
        /// </summary>
        RawDataExportFromQuery = 5,
        /// <summary>
        /// Database has been updated.
        /// </summary>
        DatabaseUpdate = 6,
        /// <summary>
        /// Database has some data deleted.
        /// </summary>
        DatabaseDelete = 7,
        /// <summary>
        /// A database query operation.
        /// </summary>
        DatabaseQuery = 8,
        /// <summary>
        /// A UEC notifications import operation.
        /// </summary>
        UecNotificationsImport = 9,
        /// <summary>
        /// Added a new value to an existing table.
        /// </summary>
        DatabaseInsert = 10,
        /// <summary>
        /// A CDS sync performed (initial or full recovery sync)
        /// </summary>
        FullSync = 11,
    }
}
