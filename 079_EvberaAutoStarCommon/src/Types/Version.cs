namespace Evbera.AutoStar.Common.Types
{
    /// <summary>
    /// Software version of a procedure as reported by the service.
    /// </summary>
    public class Version
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Patch { get; set; }
        public int Build { get; set; }
    }
}
