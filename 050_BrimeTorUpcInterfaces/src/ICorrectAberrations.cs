using BrimeTor.Upc.Interfaces.Enumerations;

namespace BrimeTor.Upc.Interfaces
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
        /// <para>All success/error messages are sent to Command (MQ2) command from model.dll</para>
        /// </summary>
        CorrectAberrationsResult CorrectFirstOrderAberrations(FirstOrderAberrationsParameters parameters);

        /// <summary>
        /// <para>Enables correction of second order aberrations using the algorithm developed by NCEM.</para>
        /// <para>All success/error messages are sent to Command (MQ2) command from model.dll</para>
        /// </summary>
        /// <param name="dwellTime">Dwell time for making poor man's elliptical image.</param>
        CorrectAberrationsResult CorrectSecondOrderAberrations(double? dwellTime);
    }
}
