/*
 * Reports itself available, but both correction methods return NotImplemented whatever arguments
 * they get.
 */
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc
{
    public class CorrectAberrations : ICorrectAberrations
    {
        public bool Available => true;

        /// <summary>
        /// No state is changed, so repeated calls give the same result.
        /// </summary>
        public CorrectAberrationsResult CorrectFirstOrderAberrations(FirstOrderAberrationsParameters parameters) =>
            CorrectAberrationsResult.NotImplemented;

        public CorrectAberrationsResult CorrectSecondOrderAberrations(double? dwellTime) =>
            CorrectAberrationsResult.NotImplemented;
    }
}
