/*
 * Adds no members; its behaviour is inherited from StreamManagerBase.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    internal class ClientStreamManager :
        StreamManagerBase,
        IClientStreamManager
    {

    }
}
