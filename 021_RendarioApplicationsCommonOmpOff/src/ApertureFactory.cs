/*
 * Creates offline apertures and wraps a list of them in an ApertureMechanism. Every aperture
 * starts at a zero reference position and a zero offset.
 */
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Types;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.Common.Omp.Offline
{
    internal static class ApertureFactory
    {
        public static IAperture CreateAperture(double diameter, ApertureType type)
        {
            // The name joins the enum name and the diameter's default string, for example Smart
            // with 5E-05 gives "ApertureSmart5E-05". A zero offset passes Aperture's range check.
            IAperture aperture = new Aperture(string.Format("Aperture{0}{1}", type, diameter), type, diameter, new Vector(0, 0), new Vector(0, 0));
            return aperture;
        }
      
        public static IEnumerable<IAperture> CreateApertures(IEnumerable<double> apertureDiameters, ApertureType type = ApertureType.Smart)
        {
            // ToList creates the apertures once, so enumerating the result again does not build
            // new objects.
            return apertureDiameters.Select(apertureDiameter => CreateAperture(apertureDiameter, type)).ToList();
        }

        public static IApertureMechanism CreateApertureMechanism(ApertureMechanismId apertureMechanismId, IEnumerable<IAperture> apertures, ApertureMechanismType apertureMechanismType = ApertureMechanismType.Smart)
        {
            return new ApertureMechanism(apertureMechanismId, apertures, apertureMechanismType);
        }
    }
}
