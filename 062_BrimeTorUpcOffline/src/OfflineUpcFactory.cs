using BrimeTor.Upc.Interface;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	// ReSharper disable once InconsistentNaming
	public static class OfflineUpcFactory
	{
		/// <summary>
		/// Each call returns a new independent simulated microscope.
		/// </summary>
		public static IUpcMicroscope CreateOfflineUpc() => new UpcMicroscope();

	}
}
