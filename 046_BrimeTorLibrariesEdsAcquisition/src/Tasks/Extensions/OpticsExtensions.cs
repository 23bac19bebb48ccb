/*
 * Unblanks the beam only when the optics report it as blanked.
 */
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions
{
    internal static class OpticsExtensions
    {
        public static void UnblankBeamIfBlanked(this IOptics optics)
        {
            if(optics.IsBeamBlanked())
            {
                optics.UnblankBeam();
            }
        }
    }
}
