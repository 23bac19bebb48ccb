using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Provides an interface to correction of aberrations.
    /// </summary>
    public interface ICorrectAberrations
    {
        /// <summary>
        /// Check this before calling either correction method.
        /// </summary>
        bool Available { get; }
        /// <summary>
        /// <para>Enables correction of first order aberrations using an alogrithm from ADF STEM image.</para>
        /// <para>Null parameters keep the defaults of the correction.</para>
        /// </summary>
        ResultQuality CorrectFirstOrderAberrations(CorrectAberrationsParameters parameters);

        /// <summary>
        /// <para>Enables correction of second order aberrations using the algorithm developed by NCEM.</para>
        /// </summary>
        /// <param name="dwellTime">Dwell time for making poor man's elliptical image.</param>
        ResultQuality CorrectSecondOrderAberrations(double? dwellTime);
    }
}
