namespace Rendario.EmdFileStorageNet
{
	/// <summary>
	/// A spectrum profile as ISpectrumProfileProxyNet.Write takes it. This writer stores no spectrum profiles
	/// (EmdFileNet.CreateSpectrumProfileFeature throws), so it carries nothing.
	/// </summary>
	public class SpectrumProfileWrapperNet
	{
	}
}
