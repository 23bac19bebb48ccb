/*
 * Contract for handing an outgoing Message to the object that sends it.
 */
using BrimeTor.Orc.CSharp.Messages;

namespace BrimeTor.Orc.CSharp
{
    internal interface IMessageDispatcher
    {
        void SendMessage(Message message);
    }
}
