/*
 * Builds diagnostic data settings from the configuration service. These settings cover whether to
 * save only on failure or always, the target directory, and the image file format. The format
 * comes from a configured string, looked up case-insensitively in a fixed table of tiff, raw and
 * png. Each call to CreateDiagnosticDataSettings reads the configuration again, so configuration
 * changes show up in the next settings built.
 */
using Rendario.Applications.Common.Tasks;
using System;
using System.Collections.Generic;
using BrimeTor.Servers.TemMicroscope.Engines.Configuration;
using DiagnosticSaveStrategy = Rendario.Applications.Common.Tasks.DiagnosticSaveStrategy;
using DiagnosticDataSettings = Rendario.Applications.Common.Tasks.DiagnosticDataSettings;
using ImageFileFormat = Rendario.Applications.Common.Tasks.ImageSaver.ImageFileFormat;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.DiagnosticData
{
    public class DiagnosticDataSettingsFactory : IDiagnosticDataSettingsFactory
    {
        private readonly IConfigurationService configurationService;

        public DiagnosticDataSettingsFactory(IConfigurationService configurationService)
        {
            // A null configuration service fails at construction with ArgumentNullException, not
            // later at first use.
            this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
        }

        public DiagnosticDataSettings CreateDiagnosticDataSettings()
        {
            DiagnosticDataSettings result = new DiagnosticDataSettings
            {
                DiagnosticSaveStrategy = configurationService.DiagnosticDataOnlyOnFailure ? DiagnosticSaveStrategy.SaveOnErrorOnly : DiagnosticSaveStrategy.SaveAll,
                Directory = configurationService.DiagnosticDataDirectoryPath,
                ImageFileFormat = ImageFileFormat
            };
            return result;
        }

        private ImageFileFormat ImageFileFormat
        {
            get
            {
                string configuredString = configurationService.DiagnosticDataImageFormat;
                // An unknown name throws InvalidOperationException, which makes
                // CreateDiagnosticDataSettings fail. A null configured string makes ContainsKey
                // throw ArgumentNullException instead.
                if (ImageFileFormatDictionary.ContainsKey(configuredString))
                {
                    return ImageFileFormatDictionary[configuredString];
                }
                throw new InvalidOperationException($"Image file format {configuredString} is not supported.");
            }
        }

        /// <summary>
        /// OrdinalIgnoreCase lets "TIFF" or "Png" match. The name "raw" maps to the 16-bit raw
        /// format.
        /// </summary>
        private static readonly Dictionary<string, ImageFileFormat> ImageFileFormatDictionary = new Dictionary<string, ImageFileFormat>(StringComparer.OrdinalIgnoreCase)
        {
            { "tiff", ImageFileFormat.Tiff },
            { "raw", ImageFileFormat.Raw16Bit },
            { "png", ImageFileFormat.Png }
        };
    }
}
