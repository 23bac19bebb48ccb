using BrimeTor.Orc.CSharp.Messages;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// A handler returns false for messages it does not own, so they can be tried on another
    /// handler.
    /// </summary>
    internal interface IMessageHandler
    {
        /// <summary>
        /// Processes the provided message that has been received from the remote side.
        /// </summary>
        /// <param name="message">The received message.</param>
        /// <returns>
        /// <see langword="true"/> if the message has been handled by this handler object, otherwise
        /// <see langword="false"/>.
        /// </returns>
        bool HandleReceivedMessage(Message message);
    }
}
