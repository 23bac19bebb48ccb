/*
 * Forwards CreateRecoverGun to a wrapped IGunControl while a CallContextSetting for the given
 * context is set, disposing the setting when the call returns or throws.
 */
namespace Evbera.AutoStar
{
    public class ClientGunControlWithCallContext
    {
        IGunControl client;

        public ClientGunControlWithCallContext(IGunControl client)
        {
            this.client = client;
        }

        public Evbera.AutoStar.RecoverGun.IRecoverGun CreateRecoverGun(Sky.CallContext.PublicCallContextData context)
        {
            using (new Sky.CallContext.Clients.CallContextSetting(context))
            {
                return client.CreateRecoverGun();
            }
        }
    }
}
