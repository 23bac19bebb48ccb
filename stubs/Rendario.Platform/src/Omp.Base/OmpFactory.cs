// Stand-in for the vendor's Rendario.Applications.Common.Omp.Base.OmpFactory (outside code, not
// here): holds the instrument that the vendor's libraries work on.
using Rendario.Applications.Common.Omp.Interface;

namespace Rendario.Applications.Common.Omp.Base
{
	public static class OmpFactory
	{
		public static IInstrument Instrument { get; private set; }

		public static void SetInstrument(IInstrument instrument)
		{
			Instrument = instrument;
		}
	}
}
