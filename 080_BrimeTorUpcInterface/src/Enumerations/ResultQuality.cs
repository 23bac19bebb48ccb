namespace BrimeTor.Upc.Interface.Enumerations
{
    /// <summary>
    /// Quality of a correction, tuning or centering run; callers convert it by name.
    /// </summary>
    public enum ResultQuality
    {
        Bad,
        Improved,
        Good
    }
}
