/*
 * Exposes an image-focusing component's current and default Settings, its diagnostic data
 * settings, its Result, an ITask and its software version.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.FocusImage
{
  public interface IFocusImage
  {
    void SetSettings(Settings settings);
    Settings GetSettings();
    Settings GetDefaultSettings();
    Result GetResult();
    DiagnosticDataSettings GetDiagnosticDataSettings();
    void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);
    ITask Task();
    Version GetSoftwareVersion();
  }
}
