/*
 * Wraps an ITransformations_2 so that each call runs under a given PublicCallContextData. The
 * context setting is created before the inner call and disposed when that call returns or throws.
 */
using Sky.CallContext.Clients;
using Sky.CallContext;

namespace Evbera.Calibrations.Transformations
{
	public class ClientTransformations_2WithCallContext
	{
		/// <summary>
		/// Stored as given; the constructor does not check it for null.
		/// </summary>
		private ITransformations_2 client;

		public ClientTransformations_2WithCallContext(ITransformations_2 client)
		{
			this.client = client;
		}


		public Evbera.Calibrations.Common.Vector2D Transform(CoordinateSystemType from, CoordinateSystemType to, Evbera.Calibrations.Common.Vector2D v, Evbera.Calibrations.Common.MicroscopeSettings settings, PublicCallContextData context)
		{
			// The using block disposes the setting even when the inner client throws.
			using (CallContextSetting setting = new CallContextSetting(context))
			{
				return client.Transform(@from, to, v, settings);
			}
		}
		public CalibrationResult IsTransformationCalibrated(CoordinateSystemType from, CoordinateSystemType to, Evbera.Calibrations.Common.MicroscopeSettings settings, PublicCallContextData context)
		{
			using (CallContextSetting setting = new CallContextSetting(context))
			{
				return client.IsTransformationCalibrated(@from, to, settings);
			}
		}
		public Evbera.Calibrations.Common.Version GetSoftwareVersion(PublicCallContextData context)
		{
			using (CallContextSetting setting = new CallContextSetting(context))
			{
				return client.GetSoftwareVersion();
			}
		}
	}
}
