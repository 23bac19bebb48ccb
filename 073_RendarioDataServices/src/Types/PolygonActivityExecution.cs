/*
 * Serializable record of a polygon activity execution: the polygon as an XML string and its
 * display properties, with visibility tracking. Unlike most of the other execution types here, it
 * implements only IHasVisibility, not IActivityExecutionExtended, and has no result or input
 * property strings.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types {
    [DataContract()]
    public class PolygonActivityExecution : ActivityExecution , IHasVisibility {
        public PolygonActivityExecution() {}
        /// <summary>
        /// PolygonXml stays null until it is assigned separately.
        /// </summary>
        public PolygonActivityExecution(PolygonDisplayProperties displayProperties) {
            this.DisplayProperties = displayProperties;
        }
        [DataMember()]
        public string PolygonXml { get; set; }
        [DataMember()]
        public PolygonDisplayProperties DisplayProperties { get; set; }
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
        [DataMember(Name = "_isVisible")]
        private bool _isVisible;
        internal override ActivityExecutionType ActivityExecutionType {
            get {
                return ActivityExecutionType.Polygon;
            }
        }
    }
}
