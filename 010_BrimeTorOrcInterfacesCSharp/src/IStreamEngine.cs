/*
 * Lists the stream operations of an engine: opening returns a response, while closing and sending
 * impulses return nothing.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
    public interface IStreamEngine
    {
        StreamOpenResponse OpenStream(StreamOpenRequest streamOpenRequest);
        void CloseStream(StreamCloseRequest streamCloseRequest);
        void TransmitStreamImpulse(StreamImpulse streamImpulse);
    }
}
