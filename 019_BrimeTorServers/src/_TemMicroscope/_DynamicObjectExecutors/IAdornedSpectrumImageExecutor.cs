/*
 * Carries out property reads and methods for a spectrum image identified by a handle, which every
 * member takes as its first argument.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IAdornedSpectrumImageExecutor
    {
        #region Read-Write properties
        #endregion Read-Write properties

        #region Read-Only properties
        string AcquisitionStartDateTime_GET(AdornedSpectrumImageHandle handle);
        #endregion Read-Only properties

        #region Methods
        void Save(AdornedSpectrumImageHandle handle, string path);
        /// <summary>
        /// GetNumberOfFileParts gives the count that bounds the partIndex passed to GetFilePart
        /// when reading the file piece by piece.
        /// </summary>
        int GetNumberOfFileParts(AdornedSpectrumImageHandle handle);
        byte[] GetFilePart(AdornedSpectrumImageHandle handle, int partIndex);
        #endregion
    }
}
