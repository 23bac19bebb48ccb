using System.Collections.Generic;
using BrimeTor.Servers.Implementation.Services;

namespace BrimeTor.Servers.Implementation.Optics.BiPrisms
{
    public interface IBiPrismsController
    {
        List<string> BiPrismNames { get; }

        /// <summary>
        /// The configuration service is passed in with each call rather than held by the
        /// controller.
        /// </summary>
        BiPrism GetBiPrism(string biPrismName, IConfigurationService configurationService);
    }
}
