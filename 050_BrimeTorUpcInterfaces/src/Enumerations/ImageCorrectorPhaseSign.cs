/*
 * Optional target phase sign passed in ImageCorrectorParameters for image corrector tuning.
 */
namespace BrimeTor.Upc.Interfaces.Enumerations
{
    public enum ImageCorrectorPhaseSign
    {
        /// <summary>
        /// <para>Positive Enum</para>
        /// </summary>
        Positive,
        Zero,
        Negative
    }
}
