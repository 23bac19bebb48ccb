/*
 * Turns the two IOM temperature collections into typed sequences by enumerating them lazily and
 * yielding only items of the requested type.
 */
using System.Collections.Generic;
using IomTemperatureCompartmentRCW;
using IomTemperatureSystemRCW;

namespace BrimeTor.Upc.Implementation.Extensions
{
    public static class CoolerExtensions
    {
        public static IEnumerable<T> Cast<T>(this ICompartmentCollection compartments)
        {
            foreach (var item in compartments)
            {
                // Items that are not a T are skipped rather than failing, so a wrong T gives an
                // empty sequence.
                if(!(item is T tempItem)) continue;
                yield return tempItem;
            }
        }

        public static IEnumerable<T> Cast<T>(this ITemperatureMeasurementCollection temperatures)
        {
            foreach (var item in temperatures)
            {
                if (!(item is T tempItem)) continue;
                yield return tempItem;
            }
        }
    }
}
