/*
 * Unblanks the beam only when the optics report it as blanked, so calling this on an unblanked
 * beam does nothing.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.Spectroscopy.Extensions
{
    /// <summary>
    /// Extensions for <see cref="IOptics"/>.
    /// </summary>
    internal static class OpticsExtensions
    {
        public static void UnblankBeamIfBlanked(this IOptics optics)
        {
            if (optics.IsBeamBlanked())
            {
                optics.UnblankBeam();
            }
        }
    }
}
