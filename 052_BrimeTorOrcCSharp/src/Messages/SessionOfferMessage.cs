/*
 * Offer message carrying the session id that the server offers during the handshake.
 */
namespace BrimeTor.Orc.CSharp.Messages
{
    internal class SessionOfferMessage : Message
    {
        public SessionOfferMessage() : base(MessageType.SessionOffer)
        {}

        public string OfferedSessionId { get; set; }
    }
}
