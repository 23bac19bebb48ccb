/*
 * Outcome codes that ICorrectAberrations methods return, numbered 0 through 3.
 */
namespace BrimeTor.Upc.Interfaces.Enumerations
{
    public enum CorrectAberrationsResult
    {
        Bad, //0
        Improved, //1
        Good, //2
        NotImplemented //3
    }
}
