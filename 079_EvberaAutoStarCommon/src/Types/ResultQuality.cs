namespace Evbera.AutoStar.Common.Types
{
    /// <summary>
    /// Quality of a procedure's result. Travels as its Int32 value; keep the numbering.
    /// Unknown is the older spelling of Undefined.
    /// </summary>
    public enum ResultQuality
    {
        Undefined,
        Initial,
        Final,
        Unusable,
        UsedButNotOptimal,
        Unknown = Undefined
    }
}
