/*
 * Builds the DiagnosticDataSettings handed to auto-function tasks from three configuration values.
 * The only-on-failure flag selects the save strategy, the directory path is copied as is, and the
 * image format string is looked up in a fixed table. The format is resolved through a property
 * that rereads configuration on each access. An unsupported format therefore throws
 * InvalidOperationException from CreateDiagnosticDataSettings itself, not at construction.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Servers.Implementation.Services;
using BrimeTor.TemCommon.Tools;
using Rendario.Applications.Common.Tasks;
using Rendario.Applications.Common.Tasks.ImageSaver;

namespace BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData
{
    /// <summary>
    /// Creates diagnostic data settings.
    /// </summary>
    public class DiagnosticDataSettingsFactory : IDiagnosticDataSettingsFactory
    {
        private readonly IConfigurationService configurationService;

        /// <summary>
        /// The case-insensitive comparer lets "TIFF", "Tiff" and "tiff" all select the TIFF format;
        /// only these three names are accepted.
        /// </summary>
        static readonly Dictionary<string, ImageFileFormat> ImageFileFormatDictionary = new Dictionary<string, ImageFileFormat>(StringComparer.OrdinalIgnoreCase)
        {
            { "tiff", ImageFileFormat.ImageFileFormatTiff },
            { "raw", ImageFileFormat.ImageFileFormatRaw },
            { "png", ImageFileFormat.ImageFileFormatPng }
        };

        /// <summary>
        /// Constructs a DiagnosticDataSettingsFactory
        /// </summary>
        public DiagnosticDataSettingsFactory(IConfigurationService configurationService)
        {
            this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
        }
        /// <inheritdoc/>
        public DiagnosticDataSettings CreateDiagnosticDataSettings()
        {
            // A true flag gives DiagnosticSaveOnFailureOnly, and false gives DiagnosticSaveAlways.
            var settings = new DiagnosticDataSettings()
            {
                DiagnosticSaveStrategy = configurationService.DiagnosticDataOnlyOnFailure
                    ? DiagnosticSaveStrategy.DiagnosticSaveOnFailureOnly
                    : DiagnosticSaveStrategy.DiagnosticSaveAlways,
                Directory = configurationService.DiagnosticDataDirectoryPath,
                ImageFileFormat = ImageFileFormat,
            };
            return settings;
        }
        /// <summary>
        /// The getter has no cached value, so a configuration change is seen by the next
        /// CreateDiagnosticDataSettings call.
        /// </summary>
        private ImageFileFormat ImageFileFormat
        {
            get
            {
                var imageFileFormatConfigString = configurationService.DiagnosticDataImageFormat;
                // A null configuration string makes Dictionary.ContainsKey throw
                // ArgumentNullException instead of reaching the message below.
                if (ImageFileFormatDictionary.ContainsKey(imageFileFormatConfigString))
                {
                    return ImageFileFormatDictionary[imageFileFormatConfigString];
                }
                else
                {
                    // For example, a configured "jpg" ends here with the message naming "jpg".
                    throw new InvalidOperationException($"Image file format {imageFileFormatConfigString} is not supported.");
                }
            }
        }
    }
}
