using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;

using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    /// <summary>Provides basic stream tracking functionality.</summary>
    internal abstract class StreamManagerBase
    {
        /// <summary>Holds streams that are being tracked.</summary>
        protected readonly ConcurrentDictionary<WideStreamId, Stream> streamDictionary;

        /// <summary>Simple constructor that just initializes dictionary object.</summary>
        protected StreamManagerBase()
        {
            this.streamDictionary = new ConcurrentDictionary<WideStreamId, Stream>();
        }

        /// <summary>Adds stream to the managed streams collection.</summary>
        /// <param name="stream">Stream to track.</param>
        public void StartTrackingStream(Stream stream)
        {
            // Streams are keyed by WideId. A duplicate throws instead of replacing the tracked
            // stream. The error text shows stream.Id.
            if (!this.streamDictionary.TryAdd(stream.WideId, stream)) {
                throw new ArgumentException(String.Format("Cannot start tracking stream {0} because a stream with the same ID is already being tracked.", stream.Id));
            }
        }

        /// <summary>Removes stream from the tracked streams collection.</summary>
        /// <param name="stream">Stream to stop tracking.</param>
        public void StopTrackingStream(Stream stream)
        {
            Stream foundStream;
            // An untracked stream is ignored. Removal goes by key only, so any tracked instance
            // with the same WideId is removed.
            this.streamDictionary.TryRemove(stream.WideId, out foundStream);
        }

        /// <summary>Looks up for specific stream within tracked streams.</summary>
        /// <param name="wideStreamId">ID of the stream to find.</param>
        /// <returns>Instance of <see cref="Stream"/> class or null if no such stream is being tracked currently.</returns>
        public Stream LookupStream(WideStreamId wideStreamId)
        {
            Stream retval;
            if (this.streamDictionary.TryGetValue(wideStreamId, out retval)) {
                return retval;
            } else {
                return null;
            }
        }

        /// <summary>Returns a copy of collection of streams that were being tracked by stream manager at the moment of the method execution.</summary>
        /// <returns>Collection of streams managed by stream manager at the moment of the method execution.</returns>
        public IEnumerable<Stream> RetrieveCurrentStreams()
        {
            // ToArray takes a snapshot of the dictionary. Select is lazy but runs over that array,
            // so later adds and removes do not change the result.
            IEnumerable<Stream> newCollection = streamDictionary.ToArray().Select(e => e.Value);
            return newCollection;
        }
    }
}
