/*
 * Identifies one call as a session id plus a call number, with value equality over both parts.
 */
using System;

namespace BrimeTor.Orc.Interfaces.CSharp
{
	public class WideCallId: WideActivityId, IEquatable<WideCallId>
    {
        #region Construction
        public WideCallId(string sessionId, int callId)
            : base(sessionId, callId)
        {
        }
        #endregion
        #region Properties
        public int CallId { get { return this.activityId; } }
        #endregion
        #region Overrides
        /// <summary>
        /// Returns false for null and for a WideStreamId with the same parts, because the type test
        /// fails first.
        /// </summary>
        public override bool Equals(Object otherObject)
        {
            if (!(otherObject is WideCallId))
                return false;

            return this.Equals((WideCallId)otherObject);
        }
        #endregion
        #region IEquatable<WideCallId> implementation
        public bool Equals(WideCallId other)
        {
            return this.EqualsInternal(other);
        }
        #endregion
        #region Overrides
        /// <summary>
        /// Uses the same inputs as EqualsInternal, so equal ids hash equally in dictionaries and
        /// sets.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetHashCodeInternal();
        }
        #endregion
    }
}
