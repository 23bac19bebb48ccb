namespace BrimeTor.Servers.TemMicroscope.Engines.Preferences
{
    using System;
    using BrimeTor.Common.CSharp.ServiceGraph;

    /// <summary>
    /// Implementation of an application user preferences storing service.
    /// </summary>
    /// <remarks>
    /// Stores user preferences in the file.
    /// </remarks>
    public class PreferencesService : IPreferencesService
    {
        private readonly IPreferencesStorage preferencesStorage;

        /// <summary>
        /// Initializes a new instance of <see cref="PreferencesService"/> type.
        /// </summary>
        /// <param name="preferencesStorage">Preferences storage to use when storing user preferences.</param>
        public PreferencesService(IPreferencesStorage preferencesStorage)
        {
            this.preferencesStorage = preferencesStorage;
        }

        /// <summary>
        /// See <see cref="IService.ConnectServices"/>
        /// </summary>
        public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
        {
            // this service does not depend on anything
        }

        /// <summary>
        /// See <see cref="IService.Start"/>
        /// </summary>
        public void Start()
        {
            // A null storage is tolerated: reads then return null and writes throw.
            preferencesStorage?.OpenSafe();
        }

        /// <summary>
        /// See <see cref="IService.Stop"/>
        /// </summary>
        public void Stop()
        {
            preferencesStorage?.Close();
        }

        /// <summary>
        /// See <see cref="IPreferencesService.ReadInt"/>.
        /// </summary>
        public int? ReadInt(string key)
        {
            // Returns null both for a missing key and for a service built without storage.
            return preferencesStorage?.ReadInt(key);
        }

        /// <summary>
        /// See <see cref="IPreferencesService.WriteInt"/>.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown when the preferences storage isn't available.</exception>
        public void WriteInt(string key, int value)
        {
            if (preferencesStorage == null)
            {
                throw new InvalidOperationException("Cannot write preference value because no preferences storage is available.");
            }

            preferencesStorage.WriteInt(key, value);
        }
    }
}
