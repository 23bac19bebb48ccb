/*
 * Lets a server object expose an event as an outlet that many client streams can subscribe to at
 * once. OpenStream and CloseStream keep a list of subscribed stream IDs under one lock. They run
 * the server object's register action when the first stream arrives and its unregister action when
 * the last one leaves. FireEvent then sends a shallow copy of the event data to every subscribed
 * stream through the parent's stream engine.
 */
using BrimeTor.Orc.Interfaces.CSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BrimeTor.Presentation.CSharp
{
    /// <summary>
    /// Class to identify and handle a server event.
    /// This class can be used by server objects to easily implement
    /// common logic required for server events.
    /// </summary>
    public class ServerEvent : IStreamEngine
    {

        /// <summary>
        /// Must be a stream engine, which each constructor checks; FireEvent sends impulses through
        /// it.
        /// </summary>
        private readonly IApplicationServerObject parent;
        /// <summary>
        /// Each constructor sets one of the two register actions and leaves the other null;
        /// OpenStream calls whichever is set.
        /// </summary>
        private readonly Action registerEventAction;
        private readonly Action<String> registerEventActionWithSessionId;
        private readonly Action unregisterEventAction;

        /// <summary>
        /// Keeps the empty check, the register or unregister action and the list change of one open
        /// or close from interleaving with another thread's.
        /// </summary>
        private readonly Object stateLock;
        /// <summary>
        /// Snapshot-backed list, so FireEvent can enumerate it without taking stateLock.
        /// </summary>
        private readonly SynchronizedList<WideStreamId> streamIds;

        /// <summary>
        /// Initializes a new instance of the 'ServerEvent' class with
        /// the specified parent object, outlet name, register and
        /// unregister actions.
        /// </summary>
        /// <param name="parent">parent object</param>
        /// <param name="outletName">outlet name</param>
        /// <param name="registerEventAction">action to register the event</param>
        /// <param name="unregisterEventAction">action to unregister the event</param>
        public ServerEvent(IApplicationServerObject parent, String outletName, Action registerEventAction, Action unregisterEventAction)
        {

            this.parent = parent;
            OutletName = outletName;

            if (!(parent is IStreamEngine))
            {
                var exceptionText = "Cannot initialize '" + this.parent.Id + "." + outletName + "' event logic because the parent object does not support streaming.";
                throw new ArgumentException(exceptionText);
            }

            this.registerEventAction = registerEventAction;
            this.unregisterEventAction = unregisterEventAction;

            stateLock = new Object();
            streamIds = new SynchronizedList<WideStreamId>();

        }

        public ServerEvent(IApplicationServerObject parent, String outletName, Action<String> registerEventAction, Action unregisterEventAction)
        {

            this.parent = parent;
            OutletName = outletName;

            if (!(parent is IStreamEngine))
            {
                var exceptionText = "Cannot initialize '" + this.parent.Id + "." + outletName + "' event logic because the parent object does not support streaming.";
                throw new ArgumentException(exceptionText);
            }

            // This constructor differs only in storing the session-aware register action, to which
            // OpenStream passes the opening request's SessionId.
            this.registerEventActionWithSessionId = registerEventAction;
            this.unregisterEventAction = unregisterEventAction;

            stateLock = new Object();
            streamIds = new SynchronizedList<WideStreamId>();

        }

        public String OutletName { get; }

        public StreamOpenResponse OpenStream(StreamOpenRequest streamOpenRequest)
        {

            // If the register action throws, the exception leaves the lock before the ID is added,
            // so that stream is not counted.
            lock (stateLock)
            {

                // Only the first subscriber triggers registration: three opens run the register
                // action once and leave three IDs listed.
                if (streamIds.IsEmpty)
                {

                    // Execute the register action of the server-side app object
                    if (registerEventAction != null)
                    {
                        registerEventAction();
                    }
                    else
                    {
                        // Reached when the constructor taking an Action<String> was used.
                        registerEventActionWithSessionId(streamOpenRequest.SessionId);
                    }

                }

                // Add the new streamId to the list
                streamIds.Add(streamOpenRequest.WideStreamId);

            }

            // Return the response already filled
            var streamOpenResponse = new StreamOpenResponse()
            {
                WideStreamId = streamOpenRequest.WideStreamId
            };

            // The response just echoes the ID supplied in the request.
            return streamOpenResponse;

        }

        public void CloseStream(StreamCloseRequest streamCloseRequest)
        {

            lock (stateLock)
            {

                // Stop sending stream impulses belonging to this stream ID
                streamIds.Remove(streamCloseRequest.WideStreamId);

                // An empty list after removal means the last subscriber left; with three open
                // streams the unregister action runs on the third close.
                if (streamIds.IsEmpty)
                {

                    // Execute the unregister action of the server-side app object
                    unregisterEventAction();

                }

            }

        }

        public void TransmitStreamImpulse(StreamImpulse streamImpulse)
        {
            // Impulses only flow outward from this engine; incoming transmission is refused.
            throw new InvalidOperationException("ServerEvent class is not designed to transmit stream impulses via TransmitStreamImpulse() method.");
        }

        public void FireEvent(StreamImpulseData data)
        {

            // Items is an immutable copy replaced on each change, so opens or closes during the
            // loop don't disturb it, and a stream opened mid-loop misses this impulse. With no
            // subscribers nothing is sent.
            foreach (WideStreamId streamId in streamIds.Items)
            {

                StreamImpulse streamImpulse = new StreamImpulse();
                streamImpulse.WideStreamId = streamId;
                // Each stream gets its own shallow copy of the data rather than one shared object.
                streamImpulse.Data = data.CreateShallowCopy();
                parent.AsStreamEngine().TransmitStreamImpulse(streamImpulse);

            }

        }

        /// <summary>
        /// List whose reads go through a read-only copy rebuilt under its own lock after every
        /// change.
        /// </summary>
        private class SynchronizedList<T>
        {

            private readonly Object accessLock;
            private readonly List<T> innerList;

            public SynchronizedList()
            {

                accessLock = new Object();
                innerList = new List<T>();

                // Builds the first snapshot so Items and IsEmpty work before any Add.
                ReflectInnerListChange();

            }

            public void Add(T item)
            {

                lock (accessLock)
                {
                    innerList.Add(item);
                    ReflectInnerListChange();
                }

            }

            public void Remove(T item)
            {

                lock (accessLock)
                {
                    // Removes only the first equal item, so an ID added twice stays listed once.
                    innerList.Remove(item);
                    ReflectInnerListChange();
                }

            }

            public bool IsEmpty
            {
                get { return Items.Count == 0; }
            }

            public ReadOnlyCollection<T> Items { get; private set; }

            private void ReflectInnerListChange()
            {
                // ToList copies the contents, so a reader holding an earlier Items keeps the old
                // view.
                Items = new ReadOnlyCollection<T>(innerList.ToList());
            }

        }

    }
}
