using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.Optics.Lenses
{
    public interface ILensController
    {
        /// <summary>
        /// Gets the names of all available lenses.
        /// </summary>
        List<string> LensNames { get; }

        /// <summary>
        /// Gets a specific lens.
        /// </summary>
        /// <param name="lensName">The lens name</param>
        /// <returns>The lens</returns>
        Lens GetLens(string lensName);
    }
}
