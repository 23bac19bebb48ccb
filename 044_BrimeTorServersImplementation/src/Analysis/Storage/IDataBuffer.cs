namespace BrimeTor.Servers.Implementation.Analysis.Storage
{
    public interface IDataBuffer
    {
        /// <summary>
        /// Accepts no more data and waits until everything received has been saved.
        /// </summary>
        void Flush();
    }
}
