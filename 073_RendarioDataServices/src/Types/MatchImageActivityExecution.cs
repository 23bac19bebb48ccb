/*
 * Serializable record of an image-match activity execution, holding a score threshold, a scale,
 * and result and input property strings, with visibility tracking. Only the IsVisible setter
 * raises a flag. The other properties are plain auto-properties with no set tracking, so an
 * assigned 0 and an unassigned value look the same.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types {
    [DataContract()]
    public class MatchImageActivityExecution : ActivityExecution, IActivityExecutionExtended, IHasVisibility {
        public MatchImageActivityExecution() { }
        /// <summary>
        /// InputProperties is not taken here and stays null until it is assigned.
        /// </summary>
        public MatchImageActivityExecution(double scoreThreshold, double scale, string resultProperties) {
            this.ScoreThreshold = scoreThreshold;
            this.Scale = scale;
            this.ResultProperties = resultProperties;
        }
        [DataMember()]
        public double ScoreThreshold { get; set; }
        [DataMember()]
        public double Scale { get; set; }
        [DataMember()]
        public string ResultProperties { get; set; }
        [DataMember()]
        public string InputProperties { get; set; }
        public DSID VisibleElementID { get { return DSID; } }
        [DataMember()]
        public bool IsVisibleIsSet { get; set; }
        [DataMember()]
        public bool IsVisible { 
            get { return _isVisible; } 
            set {
                _isVisible = value;
                IsVisibleIsSet = true;
            }
        }
        [DataMember(Name="_isVisible")]
        private bool _isVisible;
        internal override ActivityExecutionType ActivityExecutionType {
            get {
                return ActivityExecutionType.MatchImage;
            }
        }
    }
}
