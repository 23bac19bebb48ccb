/*
 * Declares a focus-beam component contract: Settings and DiagnosticDataSettings pass through
 * paired get/set methods, while Result, ITask and Version are only read.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.FocusBeam
{
  public interface IFocusBeam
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
