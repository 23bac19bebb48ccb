/*
 * Direction of a network message, which is logged as SEND or RECV.
 */
namespace BrimeTor.Orc.CSharp
{
    public enum NetworkMessageOperation
    {
        Send,
        Receive
    }
}
