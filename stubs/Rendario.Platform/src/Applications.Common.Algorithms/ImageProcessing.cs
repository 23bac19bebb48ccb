// Stand-in for the vendor's Rendario.Applications.Common.Algorithms.ImageProcessing (outside code,
// not here): image helpers the parts call.
using System;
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
			var size = rawImage.Size;
			var area = Rectangle.FromLTRB((int)Math.Floor(selectedArea.Left * size.Width), (int)Math.Floor(selectedArea.Top * size.Height),
				(int)Math.Floor(selectedArea.Right * size.Width), (int)Math.Floor(selectedArea.Bottom * size.Height));
			area.Intersect(new Rectangle(Point.Empty, size));
			return PipelineSource.Copy(rawImage, area);
		}
	}
}
