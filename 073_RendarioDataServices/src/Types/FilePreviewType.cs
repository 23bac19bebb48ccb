namespace Rendario.DataServices.Types
{
    /// <summary>
    /// File Preview Type
    /// </summary>
    public enum FilePreviewType
    {
        /// <summary>
        /// Default-In case of no preview
        /// </summary>
        Unknown,

        /// <summary>
        /// Image Preview
        /// </summary>
        Image,
    }
}
