// Stand-in for the vendor's Rendario.Applications.Common.Omp.Base.OmpConfigurationBase (outside
// code, not here): the online instrument configuration, handed to TemApp.OneOmp.
namespace Rendario.Applications.Common.Omp.Base
{
	public class OmpConfigurationBase
	{
		public static OmpConfigurationBase Load()
		{
			return new OmpConfigurationBase();
		}
	}
}
