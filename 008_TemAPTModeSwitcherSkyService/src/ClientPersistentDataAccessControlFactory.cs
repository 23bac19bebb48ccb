/*
 * Builds the remote persistent-data-access proxy. It registers, in the given or default scope, a
 * delegate that constructs ClientPersistentDataAccessControl under the
 * IPersistentDataAccessControl type name, then creates the primary object of that name on the
 * channel and returns its accessor cast to the interface.
 */
using Sky.Rpc;

namespace TemAPTModeSwitcher.SkyService
{
   public class ClientPersistentDataAccessControlFactory
   {
      public static IPersistentDataAccessControl CreatePersistentDataAccessControl(IChannel channel)
      {
         return CreatePersistentDataAccessControl(channel, ScopeFactory.DefaultScope);
      }

      public static IPersistentDataAccessControl CreatePersistentDataAccessControl(IChannel channel, IScope scope)
      {
         // The delegate receives the global reference, channel and scope from the scope and hands
         // them straight to the proxy constructor.
         scope.TryAddObjectFactoryMethod(
            @"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl",
            delegate(ObjectReference globalReference_, IChannel channel_, IScope scope_)
            {
               return new ClientPersistentDataAccessControl(globalReference_, channel_, scope_);
            });
         // Uses the same type name as the registration above.
         ObjectReference newObject = scope.CreatePrimaryObject(@"TemAPTModeSwitcher.SkyService.IPersistentDataAccessControl", channel);
         IPersistentDataAccessControl result = (IPersistentDataAccessControl) newObject.ObjectAccessor;
         return result;
      }
   }
}
