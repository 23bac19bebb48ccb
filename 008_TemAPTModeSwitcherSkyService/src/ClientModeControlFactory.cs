/*
 * Builds the remote mode-control proxy. It registers, in a scope, a delegate that constructs
 * ClientModeControl under the IModeControl type name, then creates the primary object of that name
 * on the channel and returns its accessor as IModeControl.
 */
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService
{
   public class ClientModeControlFactory
   {
      public static IModeControl CreateModeControl(IChannel channel)
      {
         // Falls back to ScopeFactory.DefaultScope when no scope is given.
         return CreateModeControl(channel, ScopeFactory.DefaultScope);
      }

      public static IModeControl CreateModeControl(IChannel channel, IScope scope)
      {
         scope.TryAddObjectFactoryMethod(
            @"TemAPTModeSwitcher.SkyService.IModeControl",
            delegate(ObjectReference globalReference_, IChannel channel_, IScope scope_)
            {
               return new ClientModeControl(globalReference_, channel_, scope_);
            });
         // Passes the same type name that the delegate was registered under above.
         ObjectReference newObject = scope.CreatePrimaryObject(@"TemAPTModeSwitcher.SkyService.IModeControl", channel);
         IModeControl result = (IModeControl) newObject.ObjectAccessor;
         return result;
      }
   }
}
