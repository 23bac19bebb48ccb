// Stand-in for the vendor's template matcher, Rendario.ImageProcessing (RawImageImplementation.HogMatcher,
// Interface.Raw.Match) (outside code, not here). The vendor's HOG descriptor matching is not
// available; this matcher scores every placement of the template by normalized cross-correlation of
// the pixel values and returns the best placements.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rendario.Imaging;
using Rendario.ImageProcessing.Interface.Raw;

namespace Rendario.ImageProcessing.Interface.Raw
{
	public class Match
	{
		public Match(PointF position, double score, RawImage correlationImage)
		{
			Position = position;
			Score = score;
			CorrelationImage = correlationImage;
		}

		/// <summary>
		/// Center of the matched template in the input image, in pixels.
		/// </summary>
		public PointF Position { get; }

		/// <summary>
		/// Correlation from -1 to 1; 1 is a perfect match.
		/// </summary>
		public double Score { get; }

		/// <summary>
		/// Score of every placement (32-bit float), by the placement's top-left pixel; owned by the
		/// caller.
		/// </summary>
		public RawImage CorrelationImage { get; }
	}
}

namespace Rendario.ImageProcessing.RawImageImplementation
{
	public class HogMatcher
	{
		/// <summary>
		/// Returns up to the given number of best placements of the template in the input, best
		/// first; the first match owns the correlation image.
		/// </summary>
		public List<Match> Match(RawImage template, RawImage input, int numberOfMatches)
		{
			int width = input.Size.Width - template.Size.Width + 1;
			int height = input.Size.Height - template.Size.Height + 1;
			if (width <= 0 || height <= 0)
				throw new ArgumentException("The template is larger than the image.");

			double[,] templateValues = Read(template);
			double templateMean = templateValues.Cast<double>().Average();
			double templateNorm = Math.Sqrt(templateValues.Cast<double>().Sum(v => (v - templateMean) * (v - templateMean)));
			double[,] inputValues = Read(input);

			var correlation = new RawImage(width, height, RawImage.Encoding.Float, 32, RawImage.Access.ReadWrite);
			var scores = new List<(int X, int Y, double Score)>();
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					double score = Correlate(inputValues, x, y, templateValues, templateMean, templateNorm);
					correlation.SetValue(x, y, score);
					scores.Add((x, y, score));
				}

			var matches = scores.OrderByDescending(s => s.Score).Take(numberOfMatches)
				.Select((s, i) => new Match(new PointF(s.X + template.Size.Width / 2f, s.Y + template.Size.Height / 2f), s.Score, i == 0 ? correlation : null))
				.ToList();
			if (matches.Count == 0)
				correlation.Dispose();
			return matches;
		}

		private static double Correlate(double[,] input, int left, int top, double[,] template, double templateMean, double templateNorm)
		{
			int templateWidth = template.GetLength(0), templateHeight = template.GetLength(1);
			double mean = 0;
			for (int y = 0; y < templateHeight; y++)
				for (int x = 0; x < templateWidth; x++)
					mean += input[left + x, top + y];
			mean /= templateWidth * templateHeight;

			double product = 0, norm = 0;
			for (int y = 0; y < templateHeight; y++)
				for (int x = 0; x < templateWidth; x++)
				{
					double value = input[left + x, top + y] - mean;
					product += value * (template[x, y] - templateMean);
					norm += value * value;
				}
			double denominator = Math.Sqrt(norm) * templateNorm;
			return denominator == 0 ? 0 : product / denominator;
		}

		private static double[,] Read(RawImage image)
		{
			var values = new double[image.Size.Width, image.Size.Height];
			for (int y = 0; y < image.Size.Height; y++)
				for (int x = 0; x < image.Size.Width; x++)
					values[x, y] = image.GetValue(x, y);
			return values;
		}
	}
}
