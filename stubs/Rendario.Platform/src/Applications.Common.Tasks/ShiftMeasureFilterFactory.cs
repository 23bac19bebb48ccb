// Stand-in for the vendor's shift measure filter factory, Rendario.Applications.Common.Tasks
// (outside code, not here). Of its settings the stand-in uses the registration method and the
// binning; the others are accepted as they come.
using System;
using Rendario.Imaging.gen.Pipeline;

namespace Rendario.Applications.Common.Tasks
{
	public class ShiftMeasureFilterFactory
	{
		public IShiftMeasureFilter CreateShiftMeasureFilter(string configurationSection, bool useConfiguration,
			ImageRegistrationMethod registrationMethod, bool useWindowing, float minimumConfidence, bool subPixel,
			uint binning, float scale, float overlap)
		{
			if (registrationMethod != ImageRegistrationMethod.Phase)
				throw new NotSupportedException($"Registration method {registrationMethod} is not supported.");
			return new ShiftMeasureFilterClass(registrationMethod, binning);
		}
	}
}
