using BrimeTor.Upc.Interface;

namespace BrimeTor.Upc.Implementation
{
    /// <summary>
    /// Provides static method <see cref="CreateImplementationUpc"/> for creation of BrimeTor.Upc.Implementation.UpcMicroscope class
    /// </summary>
    public static class ImplementationUpcFactory
    {
        /// <summary>
        /// Creates instance of BrimeTor.Upc.Implementation.UpcMicroscope class and casts it to BrimeTor.Upc.Interface.IUpcMicroscope
        /// </summary>
        /// <returns>BrimeTor.Upc.Interface.IUpcMicroscope, new instance of BrimeTor.Upc.Implementation.UpcMicroscope</returns>
        public static IUpcMicroscope CreateImplementationUpc()
        {
            // Every call returns a new instance, so callers never share a microscope object
            // through this factory.
            return new UpcMicroscope();
        }
    }
}
