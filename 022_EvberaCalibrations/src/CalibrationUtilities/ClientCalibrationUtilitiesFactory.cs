/*
 * Creates calibration utilities proxies by registering a ClientCalibrationUtilities constructor in
 * a scope under the interface's wire name, then asking that scope for the primary object on the
 * channel and returning its accessor.
 */
using Sky.Rpc;

namespace Evbera.Calibrations.CalibrationUtilities
{
    public class ClientCalibrationUtilitiesFactory
    {
        public static ICalibrationUtilities CreateCalibrationUtilities(IChannel channel)
        {
            // Uses ScopeFactory.DefaultScope, so the registration lands in that shared scope.
            return CreateCalibrationUtilities(channel, ScopeFactory.DefaultScope);
        }

        public static ICalibrationUtilities CreateCalibrationUtilities(IChannel channel, IScope scope)
        {
            scope.TryAddObjectFactoryMethod("Evbera.Calibrations.CalibrationUtilities.ICalibrationUtilities", (globalReference_, channel_, scope_) =>
            {
                return new ClientCalibrationUtilities(globalReference_, channel_, scope_);
            });
            // The cast throws InvalidCastException if the accessor does not implement
            // ICalibrationUtilities.
            return (ICalibrationUtilities)scope.CreatePrimaryObject("Evbera.Calibrations.CalibrationUtilities.ICalibrationUtilities", channel).ObjectAccessor;
        }
    }
}
