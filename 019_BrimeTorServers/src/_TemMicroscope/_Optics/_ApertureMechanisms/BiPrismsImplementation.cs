/*
 * Answers bi-prism queries through the IBiPrismsController taken from the server context.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.Implementation.Optics.BiPrisms;
using BrimeTor.Servers.TemMicroscope;
using System.Collections.Generic;

namespace BrimeTor.Servers._TemMicroscope._Optics._ApertureMechanisms 
{
	internal class BiPrismsImplementation : ImplementationBase, IBiPrismsImplementation
	{
		public List<string> GetAvailableBiPrisms()
		{
			return ServerContext.GetDependency<IBiPrismsController>().BiPrismNames;
		}

		public BiPrismHandle GetBiPrism(string biPrismName)
		{
			// Any return value of this call is not used; the handle returned below carries only
			// the name.
			ServerContext.GetDependency<IBiPrismsController>().GetBiPrism(biPrismName, ServerContext.ConfigurationService);
			return new BiPrismHandle(biPrismName);
		}
	}
}
