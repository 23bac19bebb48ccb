/*
 * Declares an executor that works on an EDS stream handle: it saves the stream to a path, or
 * returns it as a count of file parts plus each part's bytes by index.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
    internal interface IEdsStreamExecutor
    {
        void Save(EdsStreamHandle handle, string path);

        int GetNumberOfFileParts(EdsStreamHandle handle);

        byte[] GetFilePart(EdsStreamHandle handle, int partIndex);
    }
}
