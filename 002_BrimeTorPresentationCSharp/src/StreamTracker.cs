using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using System;
using System.Collections.Concurrent;

namespace BrimeTor.Presentation.CSharp
{
    /// <summary>
    /// Class to map actual engine instances associated with stream IDs
    /// so that the framework services will be able to forward stream actions
    /// to actual stream engines. This class is designed to be used by the
    /// main framework routines.
    /// </summary>
    public class StreamTracker
    {

        /// <summary>
        /// Concurrent so that associate, look up and dissociate can run from different threads
        /// without extra locking.
        /// </summary>
        private readonly ConcurrentDictionary<WideStreamId, IStreamEngine> streamEngineDictionary;

        /// <summary>
        /// Initializes a new instance of the 'StreamTracker' class.
        /// </summary>
        public StreamTracker()
        {
            this.streamEngineDictionary = new ConcurrentDictionary<WideStreamId, IStreamEngine>();
        }

        /// <summary>
        /// Associates the specified stream engine instance with the specified
        /// stream ID. The association can be then removed using 'DissociateStreamEngine()'
        /// method, which will also return the associated stream engine instance.
        /// Until that time, framework services will be able to locate the associated
        /// stream engine instance and forward stream impulses.
        /// </summary>
        /// <param name="streamId">stream ID</param>
        /// <param name="streamEngine">stream engine instance</param>
        /// <exception cref="System.InvalidOperationException">
        /// Another stream engine is already associated with the specified stream ID.
        /// </exception>
        public void AssociateStreamEngine(WideStreamId streamId, IStreamEngine streamEngine)
        {

            // TryAdd makes the existence check and the insert one atomic step, so two callers
            // cannot both bind the same stream ID.
            if (!this.streamEngineDictionary.TryAdd(streamId, streamEngine))
            {
                throw new InvalidOperationException(String.Format("Cannot associate stream engine because there already is another engine associated with the stream ID of {0}.", streamId));
            }

        }

        /// <summary>
        /// Returns the stream engine instance which is associated previously
        /// with the specified stream ID. If such a stream engine instance can be found
        /// in this stream tracker, it is returned. Otherwise, an exception is thrown.
        /// </summary>
        /// <param name="streamId">stream ID to look</param>
        /// <returns>stream engine instance associated with the specified stream ID</returns>
        /// <exception cref="BrimeTor.Orc.Interfaces.CSharp.Exceptions.StreamRoutingException">
        /// A stream engine instance which is associated with the specified stream ID
        /// cannot be found in this stream tracker.
        /// </exception>
        public IStreamEngine LookupStreamEngine(WideStreamId streamId)
        {

            if (streamEngineDictionary.TryGetValue(streamId, out IStreamEngine result))
            {
                return result;
            }

            // A missing stream is a routing failure, unlike the InvalidOperationException from a
            // failed dissociate.
            throw new StreamRoutingException(String.Format("Cannot find an engine for a stream with the given ID of {0}.", streamId));

        }

        /// <summary>
        /// Removes the association of the stream engine instance which is associated
        /// previously with the specified stream ID. If such a stream engine instance can be found
        /// in this stream tracker, it is returned. Otherwise, an exception is thrown.
        /// </summary>
        /// <param name="streamId">stream ID</param>
        /// <returns>previous stream engine instance associated with the specified stream ID</returns>
        /// <exception cref="System.InvalidOperationException">
        /// A stream engine instance which is associated with the specified stream ID
        /// cannot be found in this stream tracker.
        /// </exception>
        public IStreamEngine DissociateStreamEngine(WideStreamId streamId)
        {

            // TryRemove both returns and removes the engine atomically, so only one of several
            // concurrent callers gets it.
            if (this.streamEngineDictionary.TryRemove(streamId, out IStreamEngine result))
            {
                return result;
            }

            throw new InvalidOperationException(String.Format("Cannot dissociate stream engine because there is no engine associated with the stream ID of {0}.", streamId));

        }

    }
}
