namespace Rendario
{
namespace EmdFileStorageNet
{
	public partial class NativeSpectrumHandle
	{
		/// <summary>
		/// Frees the native spectrum and its data once; later calls do nothing.
		/// </summary>
		private unsafe void ReleaseInstance()
		{
			if (this.m_instance != null)
			{
				Module1.FreeSpectrumData(this.m_instance);
				Module1.delete(this.m_instance, 24);
				this.m_instance = null;
			}
		}
	}
}
}
