namespace BrimeTor.Upc.Interface.Enumerations
{
    /// <summary>
    /// Method of the first order aberration correction: C1A1 corrects defocus and two-fold
    /// astigmatism, C1 defocus only.
    /// </summary>
    public enum CorrectAberrationMethod
    {
        C1A1,
        C1,
        CrossCorrelation
    }
}
