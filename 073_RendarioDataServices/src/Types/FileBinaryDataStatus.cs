namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The status of the underlying file linked to a DsFile.
    /// </summary>
    public enum FileBinaryDataStatus
    {
        /// <summary>
        /// The status is not known.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The file exists and can be read.
        /// </summary>
        FileExistsAndCanBeRead = 1,
        /// <summary>
        /// There was a file read error. The file is not found.
        /// </summary>
        FileReadErrorFileNotFound = 2,
        /// <summary>
        /// There was a file read error. There was an error accessing the file.
        /// </summary>
        FileReadErrorErrorAccessingFile = 3,
        /// <summary>
        /// There was a file read error. The file read error is unknown.
        /// </summary>
        FileReadErrorUnknown = 4,
        /// <summary>
        /// A file conversion error occurred.
        /// </summary>
        FileConversionError = 5,
        /// <summary>
        /// No binary data was found for this file.
        /// </summary>
        DataNotFound = 6
    }
}
