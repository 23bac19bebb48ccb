/*
 * Declares a cache of EMD files that hands out the next file path and maps between file paths and
 * file ids in both directions.
 */
using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.Files.Emd
{
    public interface IEmdFileCache
    {
        string GetNextFilePath();

        string GetFileId(string filePath);

        string GetFilePath(string fileId);

        IEnumerable<string> GetAllFileIds();
    }
}
