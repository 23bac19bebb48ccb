/*
 * Creates an ICustomMagnificationCalibration_2 proxy for a channel. It registers a
 * ClientCustomMagnificationCalibration_2 constructor in a scope under the interface's full name,
 * then asks that scope for the primary object with that name. The one-argument overload uses
 * ScopeFactory.DefaultScope.
 */
using Sky.Rpc;
using Evbera.Calibrations.CustomMagnificationCalibration;

namespace Evbera.Calibrations.CustomMagnificationCalibration
{
    public class ClientCustomMagnificationCalibration_2Factory
    {
       public static ICustomMagnificationCalibration_2 CreateCustomMagnificationCalibration_2(IChannel channel)
       {
		   return CreateCustomMagnificationCalibration_2( channel, ScopeFactory.DefaultScope );
       }

       public static ICustomMagnificationCalibration_2 CreateCustomMagnificationCalibration_2(IChannel channel, IScope scope)
       {
		   scope.TryAddObjectFactoryMethod("Evbera.Calibrations.CustomMagnificationCalibration.ICustomMagnificationCalibration_2", (globalReference_, channel_, scope_) => {return new ClientCustomMagnificationCalibration_2(globalReference_, channel_, scope_);});
		   // This key must equal the one registered above. The cast throws InvalidCastException if
		   // the accessor does not implement the interface.
		   return (ICustomMagnificationCalibration_2)( scope.CreatePrimaryObject("Evbera.Calibrations.CustomMagnificationCalibration.ICustomMagnificationCalibration_2", channel).ObjectAccessor );
        }
    }
}
