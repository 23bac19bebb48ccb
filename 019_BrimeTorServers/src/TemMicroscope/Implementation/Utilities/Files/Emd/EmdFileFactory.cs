/*
 * Creates an EmdFile by passing the given path to its internal constructor.
 */
namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd
{
    public class EmdFileFactory : IEmdFileFactory
    {
        public IEmdFile CreateEmdFile(string filePath)
        {
            return new EmdFile(filePath);
        }
    }
}
