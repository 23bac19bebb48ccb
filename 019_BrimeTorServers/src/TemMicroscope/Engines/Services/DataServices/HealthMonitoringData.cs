namespace BrimeTor.Servers.TemMicroscope.Engines.Services.DataServices
{
    /// <summary>
    /// Health monitoring data structure.
    /// </summary>
    public struct HealthMonitoringData
    {
        /// <summary>
        /// Total number of scripts executed on the server.
        /// </summary>
        public int NumberOfExecutedScripts;

        /// <summary>
        /// Total number of commands processed by the server.
        /// </summary>
        public int NumberOfProcessedCommands;

        /// <summary>
        /// Total number of commands that have failed on the server.
        /// </summary>
        public int NumberOfFailedCommands;

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthMonitoringData"/> type.
        /// </summary>
        /// <param name="numberOfExecutedScripts">Number of executed scripts.</param>
        /// <param name="numberOfProcessedCommands">Number of commands processed.</param>
        /// <param name="numberOfFailedCommands">Number of commands that failed.</param>
        public HealthMonitoringData(int numberOfExecutedScripts, int numberOfProcessedCommands, int numberOfFailedCommands)
        {
            NumberOfExecutedScripts = numberOfExecutedScripts;
            NumberOfProcessedCommands = numberOfProcessedCommands;
            NumberOfFailedCommands = numberOfFailedCommands;
        }

        /// <summary>
        /// Determine if given health monitoring data match this instance data.
        /// </summary>
        /// <param name="otherData">Value to compare to.</param>
        /// <returns>True if the instances are equal in terms of data contained in them, otherwise false.</returns>
        public bool Equals(HealthMonitoringData otherData)
        {
            // Compares all three counters by value; used to skip resending unchanged data.
            return
                NumberOfExecutedScripts == otherData.NumberOfExecutedScripts &&
                NumberOfProcessedCommands == otherData.NumberOfProcessedCommands &&
                NumberOfFailedCommands == otherData.NumberOfFailedCommands;
        }
    }
}
