/*
 * Lists lens names and returns lens handles by name, with a FreeControl license check on each
 * call. A handle stores only the lens name.
 */
using System.Collections.Generic;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Servers.Implementation.Optics.Lenses;
using BrimeTor.Servers.TemMicroscope;
using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing;

namespace BrimeTor.Servers._TemMicroscope._Optics
{
    internal class LensesImplementation : ImplementationBase, ILensesImplementation
    {
        public List<string> GetAvailable()
        {
            ServerContext.GetDependency<ILicenseChecker>().ThrowIfNotValidLicense(LicenseType.FreeControl);
            return ServerContext.GetDependency<ILensController>().LensNames;
        }

        public LensHandle GetLens(string lensName)
        {
            ServerContext.GetDependency<ILicenseChecker>().ThrowIfNotValidLicense(LicenseType.FreeControl);
            // The controller lookup runs before the handle is created, so a handle is returned
            // only after that lookup completes without throwing.
            ServerContext.GetDependency<ILensController>().GetLens(lensName);
            return new LensHandle(lensName);
        }
    }
}
