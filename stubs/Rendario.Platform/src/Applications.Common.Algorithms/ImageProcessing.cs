// Stand-in for the vendor's Rendario.Applications.Common.Algorithms.ImageProcessing (outside code,
// not here): image helpers the parts call.
using System.Drawing;
using Rendario.Imaging;
using Rendario.Imaging.Pipeline;

namespace Rendario.Applications.Common.Algorithms
{
	public static class ImageProcessing
	{
		/// <summary>
		/// A new image of the part of the image inside the area, given relative (0..1).
		/// </summary>
		public static RawImage CutSelectedArea(RawImage rawImage, RectangleF selectedArea)
		{
			return PipelineSource.Cut(rawImage, selectedArea.Left, selectedArea.Top, selectedArea.Right, selectedArea.Bottom);
		}
	}
}
