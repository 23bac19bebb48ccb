/*
 * Converts a list of aperture results into centering results. Each item keeps its name and
 * off-center distance, and the order is unchanged; an empty input gives an empty list.
 */
using System.Collections.Generic;
using Evbera.AutoStar.CenterC2Aperture;
using BrimeTor.Upc.Interface.Structures;

namespace BrimeTor.Upc.Implementation.Extensions
{
    public static class ApertureExtensions
    {
        public static List<CenteringResult> ToCenteringResult(this List<ApertureResult> apertureResults)
        {
            var centeringResults = new List<CenteringResult>();

            foreach (var apertureResult in apertureResults)
            {
                centeringResults.Add(new CenteringResult(apertureResult.Name, apertureResult.OffCenterDistance));
            }

            return centeringResults;
        }
    }
}
