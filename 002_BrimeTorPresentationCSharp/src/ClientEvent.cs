using BrimeTor.Orc.Interfaces.CSharp;
using System;

namespace BrimeTor.Presentation.CSharp
{
    /// <summary>
    /// Class to identify and handle a client event.
    /// This class can be used by client objects to easily implement
    /// common logic required for client events.
    /// </summary>
    public class ClientEvent : IStreamEngine
    {

        /// <summary>
        /// The parent must also be a stream engine; it is the one that opens and closes the
        /// server-side stream for this event.
        /// </summary>
        private readonly IApplicationClientObject parent;
        private readonly String outletName;
        private readonly Action<StreamImpulseData> fireEventAction;

        private readonly Object stateLock;

        /// <summary>
        /// Counts local RegisterEvent calls not yet matched by UnregisterEvent; only the
        /// transitions 0 to 1 and 1 to 0 touch the server.
        /// </summary>
        private int numberOfLocalClients;
        private WideStreamId streamId;

        /// <summary>
        /// Initializes a new instance of the 'ClientEvent' class with
        /// the specified parent object, outlet name and fire event action.
        /// </summary>
        /// <param name="parent">parent object</param>
        /// <param name="outletName">outlet name</param>
        /// <param name="fireEventAction">action to fire the event</param>
        public ClientEvent(IApplicationClientObject parent, String outletName, Action<StreamImpulseData> fireEventAction)
        {

            this.parent = parent;
            this.outletName = outletName;

            // Checked after the fields are set so the message can name the parent's ID and outlet.
            if (!(parent is IStreamEngine))
            {
                var exceptionText = String.Format("Cannot initialize '{0}.{1}' event logic because the parent object does not support streaming.", this.parent.Id, outletName);
                throw new ArgumentException(exceptionText);
            }

            this.fireEventAction = fireEventAction;

            stateLock = new Object();

            numberOfLocalClients = 0;

        }

        public String OutletName
        {
            get { return outletName; }
        }

        /// <summary>
        /// A client event only receives impulses; opening and closing go through RegisterEvent and
        /// UnregisterEvent.
        /// </summary>
        public StreamOpenResponse OpenStream(StreamOpenRequest streamOpenRequest)
        {
            throw new InvalidOperationException("ClientEvent class is not designed to open streams via OpenStream() method.");
        }

        public void CloseStream(StreamCloseRequest streamCloseRequest)
        {
            throw new InvalidOperationException("ClientEvent class is not designed to close streams via CloseStream() method.");
        }

        public void TransmitStreamImpulse(StreamImpulse streamImpulse)
        {

            // Each incoming impulse is handed straight to the fire action without any locking.
            fireEventAction(streamImpulse.Data);

        }

        /// <summary>
        /// Registers the event with the server object.
        /// This method must be called before the client object
        /// can use the event and receive notifications.
        /// This method can be called by consumers multiple times,
        /// in which case only one actual server-side registration
        /// will be created. For each call of this method, there
        /// must be a corresponding call of the UnregisterEvent().
        /// </summary>
        public void RegisterEvent()
        {

            lock (stateLock)
            {

                // Only the first local client opens a stream; later callers share it and just
                // raise the count.
                if (numberOfLocalClients == 0)
                {

                    // Register the event with the server object (by opening a stream)
                    StreamOpenRequest streamOpenRequest = new StreamOpenRequest();
                    streamOpenRequest.ObjectId = parent.Id;
                    streamOpenRequest.OutletName = outletName;
                    StreamOpenResponse streamOpenResponse = parent.AsStreamEngine().OpenStream(streamOpenRequest);

                    // Record the stream ID
                    streamId = streamOpenResponse.WideStreamId;

                }

                // Counted only after OpenStream returns, so if it throws the count stays at zero
                // and the next call tries again.
                numberOfLocalClients++;

            }

        }

        /// <summary>
        /// Unregisters the event from the server object.
        /// This method must be called when the client object
        /// no longer requires the event and its notifications.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The event will be actually unregistered on the server side only
        /// when the last registered client calls this method.
        /// </para>
        /// <para>
        /// You are highly encouraged to call this method as part of the
        /// disposal pattern, usually in 'Dispose()'
        /// method of the containing class.
        /// </para>
        /// </remarks>
        public void UnregisterEvent()
        {

            lock (stateLock)
            {

                // Only the last client closes the stream, leaving none open while others still
                // listen.
                if (numberOfLocalClients == 1)
                {

                    // Unregister the event from the server object (by closing the stream)
                    StreamCloseRequest streamCloseRequest = new StreamCloseRequest();
                    streamCloseRequest.WideStreamId = streamId;
                    parent.AsStreamEngine().CloseStream(streamCloseRequest);

                    // Forget the stream ID
                    streamId = null;

                }

                // Clamped at zero so an extra UnregisterEvent does not make the count negative,
                // which would stop a later RegisterEvent from opening a stream.
                numberOfLocalClients = Math.Max(numberOfLocalClients - 1, 0);

            }

        }

    }
}
