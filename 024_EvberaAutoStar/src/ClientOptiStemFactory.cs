/*
 * Registers the ClientOptiStem factory under the IOptiStem name, then has the scope create the
 * primary object on the channel and returns its accessor; the one-argument overload uses the
 * default scope.
 */
using System;
using Sky.Rpc;


namespace Evbera.AutoStar {

using Evbera.AutoStar;


/// <summary>
/// Object factory for client core objects
/// </summary>
public class ClientOptiStemFactory
{
    public static IOptiStem CreateOptiStem(IChannel channel)
    {
        return CreateOptiStem(channel, ScopeFactory.DefaultScope);
    }

    public static IOptiStem CreateOptiStem(IChannel channel, IScope scope)
    {
        scope.TryAddObjectFactoryMethod("Evbera.AutoStar.IOptiStem", ( globalReference_, channel_, scope_) => new ClientOptiStem(globalReference_, channel_, scope_));
        return (IOptiStem) scope.CreatePrimaryObject("Evbera.AutoStar.IOptiStem", channel).ObjectAccessor;
    }


}

}
