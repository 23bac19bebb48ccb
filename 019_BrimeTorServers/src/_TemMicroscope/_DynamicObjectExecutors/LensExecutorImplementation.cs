/*
 * Forwards name, value, raw value and raw limits to the Lens returned by the lens controller for
 * the handle id, which is fetched again on every call.
 */
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Optics.Lenses;
using BrimeTor.Servers.TemMicroscope;

namespace BrimeTor.Servers._TemMicroscope._DynamicObjectExecutors
{
	/// <summary>
	/// TemMicroscope extension implementation for LensExecutor.
	/// </summary>
	internal class LensExecutorImplementation : ImplementationBase, ILensExecutor
	{
		#region Implementation of ILensExecutor

		public string Name_GET(LensHandle handle)
		{
			return GetLens(handle).Name;
		}

		public double Value_GET(LensHandle handle)
		{
			return GetLens(handle).Value;
		}

		/// <summary>
		/// Value and ValueRaw are separate properties on the lens, and each setter writes only its
		/// own one.
		/// </summary>
		public void Value_SET(LensHandle handle, double value)
		{
			GetLens(handle).Value = value;
		}

		public double ValueRaw_GET(LensHandle handle)
		{
			return GetLens(handle).ValueRaw;
		}

		public void ValueRaw_SET(LensHandle handle, double value)
		{
			GetLens(handle).ValueRaw = value;
		}

		public Limits LimitsRaw_GET(LensHandle handle)
		{
			// Served as LimitsRaw, though the value comes from the lens's Limits property.
			return GetLens(handle).Limits;
		}

		#endregion

		private Lens GetLens(LensHandle handle)
		{
			var lensController = ServerContext.GetDependency<ILensController>();
			return lensController.GetLens(handle.Id);
		}
	}
}
