using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;


namespace Evbera.AutoStar.RotationCenterOnImage
{
    /// <summary>
    /// Class describing the RotationCenterOnImage
    /// </summary>
    public interface IRotationCenterOnImage
    {
        /// <summary>
        /// Sets the settings of the run stored for future use
        /// </summary>
        /// <param name="settings"> settings object</param>
        void SetSettings(Settings settings);

        /// <summary>
        /// Gets the settings of the current run in the class
        /// </summary>
        /// <returns> Returns settings of the run in the class </returns>
        Settings GetSettings();

        /// <returns> default settings for the task </returns>
        Settings GetDefaultSettings();

        /// <summary>
        /// Gets the results of the run
        /// </summary>
        /// <returns> returns results of the last run </returns>
        Result GetResult();

        /// <summary>
        /// Gets the trigger signal,data selecting and export settings of this task 
        /// </summary>
        /// <returns>Returns diagnostic data settings </returns>
        DiagnosticDataSettings GetDiagnosticDataSettings();

        /// <summary>
        /// Sets the trigger signal,data selecting and export settings of this task 
        /// </summary>
        /// <param name="diagnosticDataSettings"> diagnostic data settings object</param>
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);

        /// <summary>
        /// Gets the instance of this task
        /// </summary>
        ///<returns>Returns an instance of the rotation center on image task </returns>
        ITask Task();
        
        /// <summary>
        /// Gets the version of the software for the task
        /// </summary>
        /// <returns>Returns version of the software </returns>
        Version GetSoftwareVersion();
    }
}
