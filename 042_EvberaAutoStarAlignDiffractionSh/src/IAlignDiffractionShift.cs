using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.AlignDiffractionShift
{
    /// <summary>
    /// Contract for the step that aligns the diffraction centre to the target position in the
    /// settings.
    /// </summary>
    public interface IAlignDiffractionShift
    {
        void SetSettings(Settings settings);
        
        Settings GetSettings();
        
        /// <summary>
        /// Defaults are a separate object from the current settings, so reading them does not
        /// replace what SetSettings stored.
        /// </summary>
        Settings GetDefaultSettings();
        
        /// <summary>
        /// Gets the alignment result.
        /// </summary>
        /// <returns>Result of diffraction shift alignment.</returns>
        Result GetResult();

        /// <summary>
        /// Gets user-specified settings related to generation of diagnostic data.
        /// </summary>
        /// <returns>User-specified settings related to generation of diagnostic data.</returns>
        DiagnosticDataSettings GetDiagnosticDataSettings();

        /// <summary>
        /// Sets user-specified settings related to generation of diagnostic data.
        /// </summary>
        /// <param name="diagnosticDataSettings">User-specified settings related to generation of diagnostic data.</param>
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);
        
        /// <summary>
        /// Returns the runnable task; settings should be set before it runs so they take effect.
        /// </summary>
        ITask Task();
     
        /// <summary>
        /// Gets version of the software containing this class.
        /// </summary>
        /// <returns>Version of the software containing this class.</returns>
        Version GetSoftwareVersion();
    }

}
