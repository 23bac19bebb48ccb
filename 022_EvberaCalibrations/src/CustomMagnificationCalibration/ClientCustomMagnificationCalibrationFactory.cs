/*
 * Entry points for getting a custom magnification calibration proxy. The scope is given a factory
 * that builds ClientCustomMagnificationCalibration under the interface's full type name. The
 * primary object the scope creates for that name on the channel is then returned, cast to the
 * interface. The one-argument overload uses the default scope.
 */
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;

namespace Evbera.Calibrations.CustomMagnificationCalibration
{
    public class ClientCustomMagnificationCalibrationFactory
    {
        public static ICustomMagnificationCalibration CreateCustomMagnificationCalibration(IChannel channel)
        {
            return CreateCustomMagnificationCalibration(channel, ScopeFactory.DefaultScope);
        }

        public static ICustomMagnificationCalibration CreateCustomMagnificationCalibration(IChannel channel, IScope scope)
        {
            scope.TryAddObjectFactoryMethod("Evbera.Calibrations.CustomMagnificationCalibration.ICustomMagnificationCalibration", (globalReference_, channel_, scope_) =>
                new ClientCustomMagnificationCalibration(globalReference_, channel_, scope_)
            );
            return (ICustomMagnificationCalibration)(scope.CreatePrimaryObject("Evbera.Calibrations.CustomMagnificationCalibration.ICustomMagnificationCalibration", channel).ObjectAccessor);
        }
    }
}
