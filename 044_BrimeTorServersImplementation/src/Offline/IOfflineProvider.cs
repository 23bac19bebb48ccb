namespace BrimeTor.Servers.Implementation.Offline
{
    public interface IOfflineProvider
    {
        /// <summary>
        /// Specifies whether the microscope is using offline mode
        /// </summary>
        bool InOfflineMode { get; }
    }
}
