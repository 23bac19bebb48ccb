/*
 * Declares reading a file as parts of a given byte size: the count of parts, or one part's bytes
 * by index.
 */
namespace BrimeTor.Servers.Implementation.Files
{
    public interface IFileSplitter
    {
        int GetNumberOfParts(string filePath, int partSizeInBytes);
        byte[] GetFilePart(string filePath, int partSizeInBytes, int partIndex);
    }
}
