namespace Rendario.DataServices.Types
{
    /// <summary>
    /// The file type.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// The file type is unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A JPEG image.
        /// </summary>
        JpegImage = 1,
        /// <summary>
        /// A PNG image.
        /// </summary>
        PngImage = 2,
        /// <summary>
        /// A TIFF image.
        /// </summary>
        TiffImage = 3,
        /// <summary>
        /// A GIF image.
        /// </summary>
        GifImage = 4,
        /// <summary>
        /// A BMP image.
        /// </summary>
        BmpImage = 5,
        /// <summary>
        /// A RENDARIO raw data file.
        /// </summary>
        RendarioRaw = 6,
        /// <summary>
        /// A RENDARIO Spectra file.
        /// </summary>
        RendarioSpectra = 7,
        /// <summary>
        /// A RENDARIO tomography file.
        /// </summary>
        RendarioTomography = 8,
        /// <summary>
        /// A RENDARIOMetadata xml file.
        /// </summary>
        RendarioMetadata = 9,
        /// <summary>
        /// A RENDARIO OPC file.
        /// </summary>
        RendarioMicroscopyOPC = 10,
        /// <summary>
        /// A RENDARIO Workflow file.
        /// </summary>
        Workflow = 11,
        /// <summary>
        /// A RENDARIO Recipe file.
        /// </summary>
        RendarioRecipe = 12,
        /// <summary>
        /// A RENDARIO Workflow Template file
        /// </summary>
        RendarioWFTemplate = 13,
        /// <summary>
        /// A Xml file.
        /// </summary>
        Xml = 14,
    }
}
