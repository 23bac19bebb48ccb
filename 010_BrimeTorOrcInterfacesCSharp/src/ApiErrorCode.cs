namespace BrimeTor.Orc.Interfaces.CSharp
{
	/// <summary>
	/// The following enumeration defines generic API error codes. Unless noted otherwise in more specific documentation, it can be assumed that instances of the ApiException class will carry at most one of the following values.
	/// </summary>
	public enum ApiErrorCode
	{
		/// <summary>
		/// No error.
		/// </summary>
		NoError                     = 0x0000,
		/// <summary>
		/// Generic exception not directly related to any processing phase.
		/// </summary>
		GeneralError                = 0x0001,
		////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// General session error: Connection establishment.
		/// </summary>
		ConnectionFailed            = 0x0040,
		/// <summary>
		/// General session error: Handshake processing.
		/// </summary>
		SessionHandshakeError       = 0x0044,
		////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// General request/response processing error.
		/// </summary>
		MessageProcessingError      = 0x0057,
		////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// General call error: Invocation dispatch
		/// </summary>
		CallDispatchError           = 0x0120,
		/// <summary>
		/// General call error: Invocation routing
		/// </summary>
		CallRoutingError            = 0x0123,
		/// <summary>
		/// General call error: Pending call interrupt.
		/// </summary>
		CallInterrupt               = 0x0127,
		////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// General stream error: Node initialization/assignment.
		/// </summary>
		StreamManipulationError     = 0x0150,
		/// <summary>
		/// General stream error: routing.
		/// </summary>
		StreamRoutingError          = 0x0153,
		/// <summary>
		/// General stream error: pending call interrupt.
		/// </summary>
		StreamInterrupt             = 0x0157,
		////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// General client application error.
		/// </summary>
		ApplicationClientError      = 0x0209,
		/// <summary>
		/// General server application error.
		/// </summary>
		ApplicationServerError      = 0x0208,
		////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// General error related to data marshalling and marshalling subsystem.
		/// </summary>
		MarshallingError            = 0x0215,
	}
}
