namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// A stream is opened first and closed later, and each phase ends in either a success or an
    /// error state. The queued states belong to the server side only. An error state from either
    /// phase ends the life of the stream instance, so nothing should come after it but disposal.
    /// </summary>
    internal enum StreamState
    {
        /// <summary>
        /// The initial state of a stream (either subscriber or outlet) immediately after it is created.
        /// </summary>
        Initialized,
        
        /// <summary>
        /// The server stream state where it is enqueued within the <see cref="ServerStreamManager"/> and is waiting its
        /// turn to initiate the opening of the outlet stream (the actual <see cref="IStreamImpulseSource"/> instance).
        /// </summary>
        QueuedForOpening,
        
        /// <summary>
        /// The client or server stream state when the address path to the outlet stream (users logic, i.e. the
        /// <see cref="IStreamImpulseSource"/> instance) is being established.
        /// </summary>
        BeingOpened,
        
        /// <summary>
        /// The client or server stream state when the opening of the address path to the outlet stream (users logic,
        /// i.e. the <see cref="IStreamImpulseSource"/> instance) has been completed  successfully.
        /// </summary>
        OpenedSuccessfully,
        
        /// <summary>
        /// The client or server stream state when the opening of the address path to the outlet stream (users logic,
        /// i.e. the <see cref="IStreamImpulseSource"/> instance) has ended up with an error. The stream instance should
        /// be disposed after entering this state.
        /// </summary>
        OpenedWithError,
        
        /// <summary>
        /// The client or server stream state where it is enqueued within the <see cref="ServerStreamManager"/> and is
        /// waiting its turn to initiate the closing of the outlet stream (the actual <see cref="IStreamImpulseSource"/>
        /// instance).
        /// </summary>
        QueuedForClosing,
        
        /// <summary>
        /// The client or server stream state when the address path to the outlet stream (users logic, i.e. the
        /// <see cref="IStreamImpulseSource"/> instance) is being released.
        /// </summary>
        BeingClosed,
        
        /// <summary>
        /// The client or server stream state when the closing of the address path to the outlet stream (users logic,
        /// i.e. the <see cref="IStreamImpulseSource"/> instance) has been completed  successfully.
        /// </summary>
        ClosedSuccessfully,
        
        /// <summary>
        /// The client or server stream state when the closing of the address path to the outlet stream (users logic,
        /// i.e. the <see cref="IStreamImpulseSource"/> instance) has ended up with an error. The stream instance should
        /// be disposed after entering this state.
        /// </summary>
        ClosedWithError
    }
}
