/*
 * Runs aperture centering by checking the requested mechanism type, converting the settings into
 * the UPC parameter form, calling the injected UPC tuning service and converting its results back.
 * Only the "C2" mechanism is dispatched; a null, empty or other type ends in NotSupportedException
 * before any UPC call is made.
 */
using BrimeTor.Upc.Interface;
using System;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class ApertureCentering : IApertureCentering
    {
        private readonly BrimeTor.Upc.Interface.IApertureCentering upcApertureCenteringTuning;

        public ApertureCentering(BrimeTor.Upc.Interface.IApertureCentering upcApertureCenteringTuning)
        {
            this.upcApertureCenteringTuning = upcApertureCenteringTuning;
        }

        public BrimeTor.Libraries.TemMicroscope.Structures.RunApertureCenteringResults Run(BrimeTor.Libraries.TemMicroscope.Structures.RunApertureCenteringSettings settings)
        {
            // The null-or-empty check runs before the switch so that an unset type gets its own
            // message instead of the "is not supported" text from the default branch.
            CheckApertureMechanismTypeIsSelected(settings.ApertureMechanismType);
            switch (settings.ApertureMechanismType)
            {
                case "C2":
                    return Converters.ApertureCenteringConverter.FromUpcApertureCenteringResults(upcApertureCenteringTuning.C2Centering(Converters.ApertureCenteringConverter.ToUpcParameters(settings)));
                default:
                    throw new NotSupportedException("Aperture mechanism type '"+settings.ApertureMechanismType+"' is not supported.");
            }
        }

        private void CheckApertureMechanismTypeIsSelected(string apertureMechanismType)
        {
            if (string.IsNullOrEmpty(apertureMechanismType))
            {
                throw new NotSupportedException("Aperture mechanism type is not selected.");
            }
        }
    }
}
