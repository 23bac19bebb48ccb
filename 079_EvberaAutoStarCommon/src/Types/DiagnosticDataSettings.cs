namespace Evbera.AutoStar.Common.Types
{
    /// <summary>
    /// Where and how a procedure saves its diagnostic data.
    /// </summary>
    public class DiagnosticDataSettings
    {
        public DiagnosticDataImageFileFormat ImageFileFormat { get; set; }
        public DiagnosticDataSaveStrategy SaveStrategy { get; set; }
        public string RootDirectory { get; set; }
    }

    /// <summary>
    /// Travels as its Int32 value; keep the numbering.
    /// </summary>
    public enum DiagnosticDataImageFileFormat
    {
        Tiff,
        Png
    }

    /// <summary>
    /// Travels as its Int32 value; keep the numbering.
    /// </summary>
    public enum DiagnosticDataSaveStrategy
    {
        Never,
        OnFailure,
        Always
    }
}
