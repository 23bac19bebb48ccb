/*
 * Finds where a template best matches inside another image. Both AdornedImages are converted to
 * raw images for a HogMatcher, and the highest-scoring match becomes an ImageMatch holding its
 * center and score.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Imaging;
using BrimeTor.Servers.TemMicroscope;
using Rendario.ImageProcessing.Interface.Raw;
using Rendario.ImageProcessing.RawImageImplementation;

namespace BrimeTor.Servers._TemMicroscope._Service
{
    internal class ToolkitImplementation : ImplementationBase, IToolkitImplementation
    {
        public ImageMatch MatchTemplate(AdornedImage image, AdornedImage templateImage)
        {
            var matchResults = HogMatch(image, templateImage);
            return CreateImageMatchResult(matchResults);
        }

        private List<Match> HogMatch(AdornedImage image, AdornedImage templateImage)
        {
            var hogMatcher = new HogMatcher();
            // Both raw images are disposed once Match returns. The template is passed first and
            // the searched image second.
            using (var inputImage = image.ToRawImage())
            using (var templateRawImage = templateImage.ToRawImage())
            {
                return hogMatcher.Match(templateRawImage, inputImage, 1);
            }
        }

        private ImageMatch CreateImageMatchResult(List<Match> matchResults)
        {
            try
            {
                // First throws if no matches are returned. The ordering is stable, so among equal
                // scores the earliest match in the list wins.
                var bestMatch = matchResults.OrderByDescending(m => m.Score).First();
                var result = new ImageMatch()
                {
                    Center = new global::BrimeTor.Libraries.TemMicroscope.Structures.Point() { X = bestMatch.Position.X, Y = bestMatch.Position.Y },
                    Score = bestMatch.Score
                };
                return result;
            }
            finally
            {
                // Every correlation image is disposed, even on failure. Position and score were
                // already copied into the result.
                foreach (var matchResult in matchResults)
                {
                    matchResult.CorrelationImage?.Dispose();
                }
            }
        }
    }
}
