/*
 * Serializable result of an angle measurement: the intersection point and the angle, plus optional
 * line endpoints, edge and wedge types and display settings. The eight endpoint coordinates are
 * nullable doubles, so an absent coordinate arrives as null rather than as 0. Visibility uses a
 * flag that is raised whenever IsVisible is assigned.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types {
    [DataContract()]
    public class AngleActivityExecution : ActivityExecution, IActivityExecutionExtended, IHasVisibility {
        public AngleActivityExecution() { }
        /// <summary>
        /// InputProperties, the optional line fields, the edge and wedge types and the display
        /// settings are left unset here and must be assigned separately.
        /// </summary>
        public AngleActivityExecution(double intersectionX, double intersectionY, double angle, string resultProperties) {
            this.IntersectionX = intersectionX;
            this.IntersectionY = intersectionY;
            this.Angle = angle;
            this.ResultProperties = resultProperties;
        }
        [DataMember()]
        public double IntersectionX { get; set; }
        [DataMember()]
        public double IntersectionY { get; set; }
        [DataMember()]
        public double Angle { get; set; }
        //Optional Local elements
        [DataMember()]
        public double? Line1BeginX { get; set; }
        [DataMember()]
        public double? Line1BeginY { get; set; }
        [DataMember()]
        public double? Line1EndX { get; set; }
        [DataMember()]
        public double? Line1EndY { get; set; }
        [DataMember()]
        public double? Line2BeginX { get; set; }
        [DataMember()]
        public double? Line2BeginY { get; set; }
        [DataMember()]
        public double? Line2EndX { get; set; }
        [DataMember()]
        public double? Line2EndY { get; set; }
        [DataMember()]
        public AngleEdgeType Line1EdgeType { get; set; }
        [DataMember()]
        public AngleEdgeType Line2EdgeType { get; set; }
        [DataMember()]
        public AngleWedgeType AngleWedgeType { get; set; }
        [DataMember()]
        public AngleDisplayProperties DisplayProperties { get; set; }
        [DataMember()]
        public string ResultProperties { get; set; }
        [DataMember()]
        public string InputProperties { get; set; }
        public DSID VisibleElementID { get { return DSID; } }
        [DataMember()]
        public bool IsVisibleIsSet { get; set; }
        /// <summary>
        /// Assigning IsVisible, even to false, sets IsVisibleIsSet; only the setter of
        /// IsVisibleIsSet itself can lower the flag again.
        /// </summary>
        [DataMember()]
        public bool IsVisible { 
            get { return _isVisible; } 
            set {
                _isVisible = value;
                IsVisibleIsSet = true;
            }
        }
        /// <summary>
        /// The backing field is also a data member under its own name, so the value is carried both
        /// as IsVisible and as _isVisible.
        /// </summary>
        [DataMember(Name="_isVisible")]
        private bool _isVisible;
        internal override ActivityExecutionType ActivityExecutionType {
            get {
                return ActivityExecutionType.Angle;
            }
        }
    }
}
