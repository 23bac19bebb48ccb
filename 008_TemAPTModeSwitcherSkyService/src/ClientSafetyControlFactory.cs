/*
 * Builds the remote safety-control proxy. It registers a delegate that constructs
 * ClientSafetyControl under the ISafetyControl type name in a scope, then creates the primary
 * object of that name on the channel; the one-argument overload uses the default scope.
 */
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService
{
   public class ClientSafetyControlFactory
   {
      public static ISafetyControl CreateSafetyControl(IChannel channel)
      {
         return CreateSafetyControl(channel, ScopeFactory.DefaultScope);
      }

      public static ISafetyControl CreateSafetyControl(IChannel channel, IScope scope)
      {
         scope.TryAddObjectFactoryMethod(
            @"TemAPTModeSwitcher.SkyService.ISafetyControl",
            delegate(ObjectReference globalReference_, IChannel channel_, IScope scope_)
            {
               return new ClientSafetyControl(globalReference_, channel_, scope_);
            });
         // Uses the name registered above, and the accessor is cast to ISafetyControl for the
         // caller.
         ObjectReference newObject = scope.CreatePrimaryObject(@"TemAPTModeSwitcher.SkyService.ISafetyControl", channel);
         ISafetyControl result = (ISafetyControl) newObject.ObjectAccessor;
         return result;
      }
   }
}
