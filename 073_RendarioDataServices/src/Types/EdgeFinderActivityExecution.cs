/*
 * Serializable result of an edge finder: the begin and end coordinates of the found edge pair,
 * with result and input property strings and visibility. Each coordinate has a companion internal
 * IsSet flag that its setter raises, so a deliberate 0.0 can be told apart from a coordinate that
 * was never assigned. The five-argument constructor goes through the setters and marks all four
 * coordinates as set. The parameterless constructor leaves every flag false.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types {
    [DataContract()]
    public class EdgeFinderActivityExecution : ActivityExecution, IActivityExecutionExtended, IHasVisibility {
        public EdgeFinderActivityExecution() { }
        public EdgeFinderActivityExecution(double edgePairBeginX, double edgePairBeginY, double edgePairEndX, double edgePairEndY, string resultProperties) {
            this.EdgePairBeginX = edgePairBeginX;
            this.EdgePairBeginY = edgePairBeginY;
            this.EdgePairEndX = edgePairEndX;
            this.EdgePairEndY = edgePairEndY;
            this.ResultProperties = resultProperties;
        }
        /// <summary>
        /// The flag is internal but marked DataMember, so the data contract serializer still writes
        /// and reads it and the flag survives a round trip.
        /// </summary>
        [DataMember()]
        internal bool EdgePairBeginXIsSet { get; set; }
        [DataMember()]
        public double EdgePairBeginX { 
            get { return _edgePairBeginX; }
            set {
                _edgePairBeginX = value;
                EdgePairBeginXIsSet = true;
            }
        }
        /// <summary>
        /// Serialized under the field's own name in addition to the EdgePairBeginX property, so the
        /// value appears twice in the message.
        /// </summary>
        [DataMember(Name = "_edgePairBeginX")]
        private double _edgePairBeginX;
        [DataMember()]
        internal bool EdgePairBeginYIsSet { get; set; }
        [DataMember()]
        public double EdgePairBeginY {
            get { return _edgePairBeginY; }
            set {
                _edgePairBeginY = value;
                EdgePairBeginYIsSet = true;
            }
        }
        [DataMember(Name = "_edgePairBeginY")]
        private double _edgePairBeginY;
        [DataMember()]
        internal bool EdgePairEndXIsSet { get; set; }
        [DataMember()]
        public double EdgePairEndX {
            get { return _edgePairEndX; }
            set {
                _edgePairEndX = value;
                EdgePairEndXIsSet = true;
            }
        }
        [DataMember(Name = "_edgePairEndX")]
        private double _edgePairEndX;
        [DataMember()]
        internal bool EdgePairEndYIsSet { get; set; }
        [DataMember()]
        public double EdgePairEndY {
            get { return _edgePairEndY; }
            set {
                _edgePairEndY = value;
                EdgePairEndYIsSet = true;
            }
        }
        [DataMember(Name = "_edgePairEndY")]
        private double _edgePairEndY;
        [DataMember()]
        public string ResultProperties { get; set; }
        [DataMember()]
        public string InputProperties { get; set; }
        /// <summary>
        /// Returns this execution's DSID, so visibility is tracked per execution.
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
        internal override ActivityExecutionType ActivityExecutionType {
            get {
                return ActivityExecutionType.EdgeFinder;
            }
        }
    }
}
