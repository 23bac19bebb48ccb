// Stand-in for the vendor's TemApp.OneOmp.OneOmpFactory (outside code, not here): the online path,
// which talks to the microscope PC's TEM server. No microscope is reachable here, so creating the
// online instrument fails.
using System;
using Rendario.Applications.Common.Omp.Base;
using Rendario.Applications.Common.Omp.Interface;

namespace TemApp.OneOmp
{
	public static class OneOmpFactory
	{
		public static IInstrument CreateOneOMP(OmpConfigurationBase configuration, bool connect)
		{
			throw new InvalidOperationException("The TEM server of the microscope is not reachable.");
		}

		public static void DestroyOneOMP()
		{
		}
	}
}
