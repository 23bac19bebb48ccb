/*
 * Gathers server configuration for the Sem and Tem products into their environment folders, each
 * product only when its data directory exists. Sem gets its ServerConfiguration.xml, a generated
 * text of executable versions and an export of one registry key; Tem gets ServerConfiguration.xml,
 * Omp.config and exports of three registry keys. Registry exports and the version text are stored
 * as in-memory virtual files rather than copied from disk.
 */
using System.Diagnostics;
using System.IO;
using System.Text;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;

namespace BrimeTor.DarCreator.Steps {
  public class CollectServerConfigurationStep : StepBase {
    /// <summary>
    /// Full registry key paths handed to reg export, which writes each key with its subkeys as .reg
    /// text.
    /// </summary>
    private const string SemConfigurationRegistryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\RENDARIO\SystemControl\configurations\RendarioMicroscope";
    private const string TemConfigurationRegistryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Rendario\Configuration";
    private const string TemCalibrationsRegistryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Rendario\BrickBox\UserData\tem\System\Calibrations";
    private const string TemCmosProtectorCalibrationsRegistryPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\Rendario\BrickBox\UserData\tem\System\Cmos Protector";
    public override string ProgressDescription => "Collecting BrimeTor server configuration files...";

    public override int EstimateDuration() {
      return 200;
    }

    public override IStepResult Body(IStepInput input) {
      var output = new StepResultBuilder(this);

      // Sem configuration files.
      if (Directory.Exists(Constants.SemProductDataDirectory)) {
        // The XML path is added without checking that the file itself exists; only the directory
        // was checked.
        output.AddFilePath(Path.Combine(Constants.SemProductDataDirectory, "ServerConfiguration.xml"), Folder.SemEnvironmentServer);
        // Microscope server version
        output.AddVirtualFile("MicroscopeServerVersion.txt", Folder.SemEnvironmentServer, Encoding.UTF8.GetBytes(GetSemMicroscopeServerVersion()));
        // Microscope registry entries
        var registryText = RegistryExporter.ExportRegistry(SemConfigurationRegistryPath);
        // ExportRegistry returns an empty string when the export fails, so this file can be empty.
        output.AddVirtualFile("MicroscopeRegistryConfiguration.reg", Folder.SemEnvironmentServer, Encoding.UTF8.GetBytes(registryText));
      }

      // Tem configuration files.
      if (Directory.Exists(Constants.TemProductDataDirectory)) {
        // Omp.config sits in a Configuration subfolder of the Tem data directory.
        output.AddFilePath(Path.Combine(Constants.TemProductDataDirectory, "ServerConfiguration.xml"), Folder.TemEnvironmentServer);
        output.AddFilePath(Path.Combine(Constants.TemProductDataDirectory, "Configuration", "Omp.config"), Folder.TemEnvironmentServer);
        // Microscope registry entries
        var registryText = RegistryExporter.ExportRegistry(TemConfigurationRegistryPath);
        output.AddVirtualFile("MicroscopeRegistryConfiguration.reg", Folder.TemEnvironmentServer, Encoding.UTF8.GetBytes(registryText));
        // Microscope registry calibrations
        var calibrationsRegistryText = RegistryExporter.ExportRegistry(TemCalibrationsRegistryPath);
        output.AddVirtualFile("MicroscopeRegistryCalibrations.reg", Folder.TemEnvironmentServer, Encoding.UTF8.GetBytes(calibrationsRegistryText));
        // Microscope registry CmosProtectorcalibrations
        var cmosProtectorCalibrationsRegistryText = RegistryExporter.ExportRegistry(TemCmosProtectorCalibrationsRegistryPath);
        output.AddVirtualFile("MicroscopeRegistryCmosProtectorCalibrations.reg", Folder.TemEnvironmentServer, Encoding.UTF8.GetBytes(cmosProtectorCalibrationsRegistryText));
      }
      return output;
    }

    /// <summary>
    /// Builds one line per candidate path in the listed order, for example 'C:\Tecnai\Exe\iom.dll'
    /// not found when that file is absent.
    /// </summary>
    private string GetSemMicroscopeServerVersion() {
      try {
        var paths = new[] {
          @"C:\Program Files\RENDARIO\exe\feisystemcontrol.exe",
          @"C:\Program Files (x86)\RENDARIO\exe\feisystemcontrol.exe",
          @"c:\Program Files\BraroTec Microscope\Exe\feisystemcontrol.exe",
          @"c:\Program Files\BraroTec Microscope\Exe\feisystemcontrolMM.exe",
          @"C:\Tecnai\Exe\iom.dll"
        };
        var builder = new StringBuilder();
        foreach (var path in paths) {
          if (File.Exists(path)) {
            // FileVersion comes from the file's version resource and may be null, in which case
            // the line ends right after "version: ".
            var info = FileVersionInfo.GetVersionInfo(path);
            builder.AppendFormat(@"'{0}' version: {1}", path, info.FileVersion).AppendLine();
          } else {
            builder.AppendFormat(@"'{0}' not found", path).AppendLine();
          }
        }
        return builder.ToString();
      } catch (System.Exception ex) {
        // Any exception becomes the returned text, so the step still produces the version file
        // instead of failing.
        return ex.ToString();
      }
    }
  }
}
