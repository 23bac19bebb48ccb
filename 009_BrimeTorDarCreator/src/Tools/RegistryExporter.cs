/*
 * Exports a registry key to text by running reg export into a fixed temp file and reading it back,
 * returning an empty string on any failure.
 */
using System;
using System.IO;

using JetBrains.Annotations;

namespace BrimeTor.DarCreator.Tools {
  public static class RegistryExporter {
    [NotNull]
    public static string ExportRegistry([NotNull] string registryPath) {
      // Removing a stale file first keeps the File.Exists check from reading an earlier export.
      FileTools.DeleteFileSafe(RegistryExportTempPath);
      // The path is wrapped in quotes on the command line, so one containing a quote is refused.
      if (registryPath == null || registryPath.IndexOf('"') >= 0) {
        return string.Empty;
      }
      if (ProcessTools.RunExternalProgram($"reg export \"{registryPath}\" \"{RegistryExportTempPath}\" /y") && File.Exists(RegistryExportTempPath)) {
        var regFileText = File.ReadAllText(RegistryExportTempPath);
        FileTools.DeleteFileSafe(RegistryExportTempPath);
        return regFileText;
      }
      return string.Empty;
    }

    [NotNull]
    private static readonly string RegistryExportTempPath = Path.Combine(Path.GetTempPath(), "registry_export_temp.reg");
  }
}
