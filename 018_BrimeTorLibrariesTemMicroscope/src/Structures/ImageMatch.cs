using BrimeTor.Libraries.TemMicroscope._StructuresShell;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>
    /// Class for the image match.
    /// </summary>
    public class ImageMatch: _StructuresShell.ImageMatch
    {
        /// <summary>
        /// Creates a new instance of <see cref="ImageMatch"/> class.
        /// </summary>
        public ImageMatch() { }

        /// <summary>
        /// Creates a new instance of <see cref="ImageMatch"/> class.
        /// </summary>
        /// <param name="center">Position of the match center.</param>
        /// <param name="score">Value of the match score.</param>
        public ImageMatch(Point center, double? score) : base(center, score)
        {
        }
    }
}
