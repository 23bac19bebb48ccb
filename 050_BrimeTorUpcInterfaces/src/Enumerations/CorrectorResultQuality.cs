/*
 * Corrector tuning quality; here Good is 0, while CorrectAberrationsResult has Bad as 0.
 */
namespace BrimeTor.Upc.Interfaces.Enumerations
{
    public enum CorrectorResultQuality
    {
        Good,
        Bad,
        Improved
    }
}
