/*
 * Holds one status entry of an activity execution as a data contract: the status kind, when it
 * happened, an optional message and an agent type. Every non-default constructor runs through the
 * four-argument initialize, which defaults the message to null, the agent type to Unknown and a
 * MinValue time to the current time. Equality is by value with a five millisecond tolerance on the
 * time. The == and != operators route through object.Equals, so they agree with Equals and accept
 * null on either side.
 */
using System;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types {
	[DataContract()]
	public class ActivityExecutionStatus : IEquatable<ActivityExecutionStatus> {
        public ActivityExecutionStatus() {
        }
        public ActivityExecutionStatus(ActivityExecStatus activityExecStatus, DateTimeOffset dateTime) {
            initialize(activityExecStatus, dateTime);
        }
        public ActivityExecutionStatus(ActivityExecStatus activityExecStatus, string statusMessage) {
            initialize(activityExecStatus, System.DateTimeOffset.Now, statusMessage);
        }
        public ActivityExecutionStatus(ActivityExecStatus activityExecStatus, DateTimeOffset dateTime, string statusMessage) {
            initialize(activityExecStatus, dateTime, statusMessage);
        }
        public ActivityExecutionStatus(ActivityExecStatus activityExecStatus, DateTimeOffset dateTime, string statusMessage, ActivityExecutionAgentType activityExecutionAgentType) {
            initialize(activityExecStatus, dateTime, statusMessage, activityExecutionAgentType);
        }
        private void initialize(ActivityExecStatus activityExecStatus, DateTimeOffset dateTime) {
            initialize(activityExecStatus, dateTime, null);
        }
        private void initialize(ActivityExecStatus activityExecStatus, DateTimeOffset dateTime, string statusMessage) {
            initialize(activityExecStatus, dateTime, statusMessage, ActivityExecutionAgentType.Unknown);
        }
        private void initialize(ActivityExecStatus activityExecStatus, DateTimeOffset dateTime, string statusMessage, ActivityExecutionAgentType activityExecutionAgentType) {
            this.ActivityExecStatus = activityExecStatus;
            // Only DateTimeOffset.MinValue, which is also the default value of the type, counts as
            // no time given and is replaced by the current time; any other value is kept as
            // passed.
            this.ActivityExecDateTime = DateTimeOffset.MinValue == dateTime ? System.DateTimeOffset.Now : dateTime;
            this.StatusMessage = statusMessage;
            this.AgentType = activityExecutionAgentType;
        }
        [DataMember()]
        public ActivityExecStatus ActivityExecStatus {get;set;} 
        [DataMember()]
        public DateTimeOffset ActivityExecDateTime {get;set;} 
        [DataMember()]
        public string StatusMessage {get;set;}
        [DataMember()]
        public ActivityExecutionAgentType  AgentType {get;set;}
        /// <summary>
        /// Built by the parameterless constructor, so initialize never runs for it: the enums hold
        /// their zero values, the time is MinValue and the message is null. The one shared instance
        /// is returned on every call, so a change made through its setters is seen by every user of
        /// Empty.
        /// </summary>
        private static readonly ActivityExecutionStatus _empty = new ActivityExecutionStatus();
        public static ActivityExecutionStatus Empty { get { return _empty; } }
        public static bool operator ==(ActivityExecutionStatus aeStatus1, ActivityExecutionStatus aeStatus2) {
            return object.Equals(aeStatus1, aeStatus2);
        }

        public static bool operator !=(ActivityExecutionStatus aeStatus1, ActivityExecutionStatus aeStatus2) {
            return !object.Equals(aeStatus1,aeStatus2);
        }
        public bool Equals(ActivityExecutionStatus aeStatus) {
            // This goes through the overloaded ==, that is object.Equals(aeStatus, null), which is
            // true only for a null argument and does not call back into this method.
            if(aeStatus == null) {
                return false;
            }
            if (this.ActivityExecStatus == aeStatus.ActivityExecStatus) {
                // Duration makes the gap absolute, so argument order does not matter: times 4 ms
                // apart match and times 6 ms apart do not. AgentType is never compared.
                if (((this.ActivityExecDateTime - aeStatus.ActivityExecDateTime).Duration()) <= TimeSpan.FromMilliseconds(5)) {
                    if(object.Equals(this.StatusMessage, aeStatus.StatusMessage)) {
                        return true;
                    }
                }
            }
            return false;
        }
        public override bool Equals(object obj) {
            if((object)this == obj) {
                return true;
            }
            return Equals(obj as ActivityExecutionStatus);
        }
        /// <summary>
        /// The hash leaves out the time, since Equals allows five milliseconds of difference.
        /// It uses only the kind and message, so equal statuses always hash alike.
        /// </summary>
        public override int GetHashCode() {
            return (int)ActivityExecStatus + 29 * (this.StatusMessage == null ? 0 : this.StatusMessage.GetHashCode());
        }
        
	} 
}
