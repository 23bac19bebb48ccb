namespace BrimeTor.ComUtilities
{
    // We take this approach to facilitate unit testing
    public interface IMarshalWrapper
    {
        /// <summary>
        /// Implementations may skip objects that are not COM objects rather than failing.
        /// </summary>
        void ReleaseComObject(object obj);
    }
}
