namespace BrimeTor.Upc.Interface.Enumerations
{
    /// <summary>
    /// Target phase sign of the image corrector tuning.
    /// </summary>
    public enum ImageCorrectorPhaseSign
    {
        Positive,
        Zero,
        Negative
    }
}
