/*
 * Entry points for getting a magnification calibration writer proxy. The scope is given a factory
 * that builds ClientMagnificationCalibrationWriter under the interface's full type name. The
 * primary object the scope creates for that name on the channel is then returned, cast to
 * IMagnificationCalibrationWriter. The one-argument overload uses the default scope.
 */
using Sky.CallContext;
using Sky.CallContext.Clients;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;

namespace Evbera.Calibrations.MagnificationCalibrationWriter
{
    public class ClientMagnificationCalibrationWriterFactory
    {
        public static IMagnificationCalibrationWriter CreateMagnificationCalibrationWriter(IChannel channel)
        {
            return CreateMagnificationCalibrationWriter(channel, ScopeFactory.DefaultScope);
        }

        public static IMagnificationCalibrationWriter CreateMagnificationCalibrationWriter(IChannel channel, IScope scope)
        {
            scope.TryAddObjectFactoryMethod("Evbera.Calibrations.MagnificationCalibrationWriter.IMagnificationCalibrationWriter", (globalReference_, channel_, scope_) =>
                new ClientMagnificationCalibrationWriter(globalReference_, channel_, scope_)
            );
            return (IMagnificationCalibrationWriter)(scope.CreatePrimaryObject("Evbera.Calibrations.MagnificationCalibrationWriter.IMagnificationCalibrationWriter", channel).ObjectAccessor);
        }
    }
}
