/*
 * Base for ids that combine a session id with a per-session number. The fields are readonly and
 * the "[session:number]" text is built once in the constructor, so ToString, equality and hashing
 * never change for an instance. Subclasses expose the number under their own name and route Equals
 * and GetHashCode to the helpers here.
 */
namespace BrimeTor.Orc.Interfaces.CSharp
{
	public abstract class WideActivityId
	{
		#region Constants
		/// <summary>
		/// Bracket text with no content, in the same style as ToString.
		/// </summary>
		public const string MissingWideActivityIdRepresentation = "[]";
		#endregion
        #region Construction
        protected WideActivityId(string sessionId, int activityId)
        {
            this.sessionId              = sessionId;
            this.activityId             = activityId;
            // A null session formats as empty, e.g. (null, 5) gives "[:5]".
            this.stringRepresentation   = string.Format("[{0}:{1}]", sessionId, activityId);
        }
        #endregion
		#region Properties
		public string     SessionId { get { return this.sessionId; } }
		#endregion
		#region Overrides
		public override string ToString()
		{
			return stringRepresentation;
		}
		#endregion
        #region Operations
        /// <summary>
        /// Session ids are compared with string ==, which is ordinal and case-sensitive. The
        /// runtime type of other is not checked here; the subclasses' Equals(object) overrides do
        /// that first.
        /// </summary>
        protected bool EqualsInternal(WideActivityId other)
        {
            if (other == null)
                return false;

            return (this.sessionId == other.sessionId) && (this.activityId == other.activityId);
        }

        protected int GetHashCodeInternal()
        {
            // Example: a null session and id 5 give 0 * 397 ^ 5 = 5. Equal ids always produce
            // equal hashes, since both inputs are the ones compared in EqualsInternal.
            return ((sessionId != null ? sessionId.GetHashCode() : 0) * 397) ^ activityId;
        }
        #endregion
        #region Data
        protected readonly string   sessionId;
        protected readonly int      activityId;
		protected readonly string   stringRepresentation;
		#endregion
	}
}
