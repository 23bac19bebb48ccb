/*
 * Describes a metrology session execution: a job status time as a DateTimeOffset, a job node name
 * and a job activity type. It carries the same visibility members as the annotation and line
 * executions, reporting MetrologySession as its type.
 */
#region Using Statements
using System;
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class MetrologySessionActivityExecution :ActivityExecution, IHasVisibility
    {
        internal override ActivityExecutionType ActivityExecutionType
        {
            get { return ActivityExecutionType.MetrologySession; }
        }

        [DataMember]
        public DateTimeOffset JobStatusDtm { get; set; }

        [DataMember]
        public string JobNodeName { get; set; }

        [DataMember]
        public ActivityType JobActivityType { get; set; }
        
        string _jobActivityTypeLabel;
        [DataMember]
        public string JobActivityTypeLabel
        {
            // Each read rebuilds the label from the enum name of JobActivityType, so it always
            // matches that property; a value assigned through the setter is replaced on the next
            // read.
            get
            {
                _jobActivityTypeLabel = JobActivityType.ToString();
                return _jobActivityTypeLabel;
            }
            set
            {
                _jobActivityTypeLabel = value ;
            }
        }

        [DataMember]
        bool _isVisible;
        public DSID VisibleElementID
        {
            get { return this.DSID; }
        }

        [DataMember]
        public bool IsVisibleIsSet { get; set; }
        [DataMember]
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                IsVisibleIsSet = true;
            }
        }
    }
}
