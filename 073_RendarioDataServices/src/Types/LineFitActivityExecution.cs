/*
 * Serializable result of a line fit: the begin and end points of the fitted line, a score, and
 * result and input property strings, plus visibility. The six-argument constructor fills
 * everything except InputProperties and visibility, which callers set afterwards. Every assignment
 * to IsVisible also raises IsVisibleIsSet.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types {
    [DataContract()]
    public class LineFitActivityExecution : ActivityExecution, IActivityExecutionExtended, IHasVisibility {
        public LineFitActivityExecution() { }
        public LineFitActivityExecution(double beginX, double beginY, double endX, double endY, double score, string resultProperties) {
            this.BeginX = beginX;
            this.BeginY = beginY;
            this.EndX = endX;
            this.EndY = endY;
            this.Score = score;
            this.ResultProperties = resultProperties;
        }
        [DataMember()]
        public double BeginX { get; set; }
        [DataMember()]
        public double BeginY { get; set; }
        [DataMember()]
        public double EndX { get; set; }
        [DataMember()]
        public double EndY { get; set; }
        [DataMember()]
        public double Score { get; set; }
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
        /// <summary>
        /// Carried both under this explicit name and through the IsVisible property.
        /// </summary>
        [DataMember(Name="_isVisible")]
        private bool _isVisible;
        /// <summary>
        /// Reports LineFit as this subtype's fixed execution type.
        /// </summary>
        internal override ActivityExecutionType ActivityExecutionType {
            get {
                return ActivityExecutionType.LineFit;
            }
        }
    }
}
