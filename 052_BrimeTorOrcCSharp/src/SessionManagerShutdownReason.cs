/*
 * Why a session manager shut down, with None meaning no reason is recorded.
 */
namespace BrimeTor.Orc.CSharp
{
    internal enum SessionManagerShutdownReason
    {
        None,
        EndpointRequest,
        PeerRequest,
        PeerError,
        RecoveryFailure,
        MessageProcessingFailure
    }
}
