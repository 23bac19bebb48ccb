/*
 * Serializable record of an align-feature activity execution: a scale value plus result and input
 * property strings, with visibility tracking. Assigning IsVisible also raises IsVisibleIsSet, so a
 * receiver can tell an explicitly sent false from an untouched default. ActivityExecutionType
 * fixes this subtype as AlignFeature.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Rendario.DataServices.Types {
    [DataContract()]
    public class AlignFeatureActivityExecution : ActivityExecution, IActivityExecutionExtended, IHasVisibility {
        public AlignFeatureActivityExecution() { }
        public AlignFeatureActivityExecution(double scale, string resultProperties) {
            this.Scale = scale;
            this.ResultProperties = resultProperties;
        }
        [DataMember()]
        public double Scale { get; set; }
        [DataMember()]
        public string ResultProperties { get; set; }
        [DataMember()]
        public string InputProperties { get; set; }
        /// <summary>
        /// Visibility is keyed by this execution's own DSID.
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
        [DataMember(Name = "_isVisible")]
        private bool _isVisible;
        internal override ActivityExecutionType ActivityExecutionType {
            get {
                return ActivityExecutionType.AlignFeature;
            }
        }
    }
}
