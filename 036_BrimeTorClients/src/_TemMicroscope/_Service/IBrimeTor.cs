using BrimeTor.Clients._TemMicroscope._Service._BrimeTor;

namespace BrimeTor.Clients._TemMicroscope._Service
{
    /// <summary>
    /// BrimeTor Server and Client objects
    /// </summary>
    public interface IBrimeTor
    {
        /// <summary>
        /// Gets the BrimeTor Server
        /// </summary>
        IServer Server { get; }
        /// <summary>
        /// Gets the BrimeTor Client
        /// </summary>
        IClient Client { get; }
    }    
}
