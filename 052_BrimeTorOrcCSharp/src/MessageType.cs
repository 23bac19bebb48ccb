namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// The numeric values are the wire codes; changing them breaks compatibility with the remote
    /// endpoint.
    /// </summary>
    internal enum MessageType
    {
        /// <summary>
        /// A placeholder value used for determining whether the respective field in a network message has been
        /// initialized before sending.
        /// </summary>
        Unknown                     =    0,
        CallRequest                 =   33,
        CallResult                  =   34,
        CallError                   =   35,
        AsyncCallRequest            =   36,
        CallFinish                  =   40,
        StreamOpenRequest           =   49,
        StreamOpenResponse          =   50,
        StreamError                 =   51,
        StreamCloseRequest          =   52,
        StreamCloseResponse         =   53,
        StreamImpulse               =   55,
        StreamConfirmation          =   56,
        SessionInquiry              =   81,
        SessionOffer                =   82,
        SessionError                =   83,
        SessionJoinRequest          =   84,
        SessionJoinResponse         =   85,
        SessionEnd                  =   88,
        KeepAlive                   =  153
    }
}
