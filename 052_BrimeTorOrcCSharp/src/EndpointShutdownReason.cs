/*
 * Reasons for an endpoint shutdown, with None meaning no recorded reason.
 */
namespace BrimeTor.Orc.CSharp
{
    internal enum EndpointShutdownReason
    {
        None,
        ApplicationRequest,
        SessionManagerSignal
    }
}
