namespace BrimeTor.Servers.Implementation.Analysis.Storage
{
    public interface ISpectrumImageStorage : System.IDisposable
    {
        /// <summary>
        /// Saves everything received and returns the id of the stored file.
        /// </summary>
        string FinalizeStorage();
    }
}
