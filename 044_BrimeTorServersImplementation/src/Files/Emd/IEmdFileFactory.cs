/*
 * Declares a factory that builds an IEmdFile for a given file path.
 */
namespace BrimeTor.Servers.Implementation.Files.Emd
{
    public interface IEmdFileFactory
    {
        IEmdFile CreateEmdFile(string filePath);
    }
}
