/*
 * Serializable result of a rectangle activity execution: the top-left corner, width, height and
 * rotation, plus display settings, result and input property strings, and visibility. The
 * six-argument constructor fills only the geometry and the result string, leaving
 * DisplayProperties, InputProperties and IsVisible to the caller. IsVisible records every
 * assignment in IsVisibleIsSet, so an explicit false can be told apart from a default.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types {
    [DataContract()]
    public class RectangleActivityExecution : ActivityExecution, IActivityExecutionExtended, IHasVisibility {
        public RectangleActivityExecution() { }
        public RectangleActivityExecution(double topLeftX, double topLeftY, double width, double height, double rotation, string resultProperties) {
            this.TopLeftX = topLeftX;
            this.TopLeftY = topLeftY;
            this.Width = width;
            this.Height = height;
            this.Rotation = rotation;
            this.ResultProperties = resultProperties;
        }
        [DataMember()]
        public double TopLeftX { get; set; }
        [DataMember()]
        public double TopLeftY { get; set; }
        [DataMember()]
        public double Width { get; set; }
        [DataMember()]
        public double Height { get; set; }
        [DataMember()]
        public double Rotation { get; set; }
        [DataMember()]
        public RectangleDisplayProperties DisplayProperties { get; set; }
        [DataMember()]
        public string ResultProperties { get; set; }
        [DataMember()]
        public string InputProperties { get; set; }
        /// <summary>
        /// Returns the execution's own DSID, which ties its visibility to this record.
        /// </summary>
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
        /// <summary>
        /// Fixed to Rectangle for this subtype.
        /// </summary>
        internal override ActivityExecutionType ActivityExecutionType {
            get {
                return ActivityExecutionType.Rectangle;
            }
        }

    }
}
