/*
 * Infrastructure call methods by numeric code, with zero meaning Unknown.
 */
namespace BrimeTor.Orc.CSharp.Utilities
{
    public enum InfrastructureCallMethod
    {
        Unknown = 0,
        TryAbortPendingCall = 1
    }
}
