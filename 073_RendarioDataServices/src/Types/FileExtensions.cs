#region Imports
using System;
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    /// <summary>
    /// Enumerated Constants for common extension names for File Types.
    /// </summary>
    /// <remarks>This is not comprehensive.</remarks>
    [DataContract]
    public struct FileExtensions
    {
        /// <summary>
        /// Windows BMP Image Type.
        /// </summary>
        [DataMember]
        public static readonly string BmpImage = "bmp";

        /// <summary>
        /// RENDARIO Xml document format for metadata about any RENDARIO binary file.
        /// </summary>
        [DataMember]
        public static readonly string RendarioMetadata = "xml";

        /// <summary>
        /// RENDARIO's MicroscopyOPC format (used by Inspect).
        /// The MicroscopyOPC format is built using multiple additional File Extensions (thumbnail: mrtx, result: mrsx, xml: mrdx, etc).
        /// </summary>
        [DataMember]
        public static readonly string RendarioMicroscopyOPC = "mrpx";

        /// <summary>
        /// RENDARIO Raw Binary stream information.
        /// </summary>
        [DataMember]
        public static readonly string RendarioRaw = "fmr";

        /// <summary>
        /// RENDARIO Workflow Recipe Xml.
        /// </summary>
        [DataMember]
        public static readonly string RendarioRecipe = "xoml";

        /// <summary>
        /// Unspecified--- TBD. 
        /// </summary>
        [DataMember]
        public static readonly string RendarioSpectra = "TBD_RENDARIOSpectra";

        /// <summary>
        /// Unspecified--- TBD. 
        /// </summary>
        [DataMember]
        public static readonly string RendarioTomography = "TBD_RENDARIOTomography";

        /// <summary>
        /// RENDARIO Workflow Template Xml.
        /// </summary>
        [DataMember]
        public static readonly string RendarioWFTemplate = "wftemplate";

        /// <summary>
        /// GIF Image
        /// </summary>
        [DataMember]
        public static readonly string GifImage = "gif";

        /// <summary>
        /// JPEG Image
        /// </summary>
        [DataMember]
        public static readonly string JpegImage = "jpg";

        /// <summary>
        /// PNG Image
        /// </summary>
        [DataMember]
        public static readonly string PngImage = "png";

        /// <summary>
        /// Tiff Image
        /// </summary>
        [DataMember]
        public static readonly string TiffImage = "tif";

		/// <summary>
        /// Workflow Recipe Xml.
		/// </summary>
        [DataMember]
        public static readonly string Workflow = "xrml";
    }
}
