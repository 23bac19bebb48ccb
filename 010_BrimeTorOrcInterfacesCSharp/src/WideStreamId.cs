/*
 * Identifies one stream as a session id plus a stream number, with value equality over both parts,
 * in the same way as WideCallId.
 */
using System;

namespace BrimeTor.Orc.Interfaces.CSharp
{
	public class WideStreamId: WideActivityId, IEquatable<WideStreamId>
    {
        #region Construction
        public WideStreamId(string sessionId, int streamId)
            : base(sessionId, streamId)
        {
        }
        #endregion
        #region Properties
        public int StreamId { get { return this.activityId; } }
        #endregion
        #region Overrides
        /// <summary>
        /// Rejects null and any WideCallId even when the session and number match, so a call id and
        /// a stream id are never equal.
        /// </summary>
        public override bool Equals(Object otherObject)
        {
            if (!(otherObject is WideStreamId))
                return false;

            return this.Equals((WideStreamId)otherObject);
        }
        #endregion
        #region System.IEquatable<WideStreamId> implementation
        public bool Equals(WideStreamId other)
        {
            return this.EqualsInternal(other);
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Keeps hashing consistent with Equals so instances work as keys in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetHashCodeInternal();
        }
        #endregion
    }
}
