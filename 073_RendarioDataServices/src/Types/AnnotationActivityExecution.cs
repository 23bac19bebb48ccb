/*
 * Describes an annotation activity execution: a label with display properties, plus free-text
 * result and input property strings, all serialized by the data contract. The overridden
 * ActivityExecutionType identifies this subclass as Annotation. Visibility follows the same
 * pattern as the line and metrology-session executions. Setting IsVisible also raises
 * IsVisibleIsSet, and VisibleElementID is the execution's own DSID.
 */
#region Imports
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class AnnotationActivityExecution : ActivityExecution, IActivityExecutionExtended, IHasVisibility
    {
        internal override ActivityExecutionType ActivityExecutionType
        {
            get { return ActivityExecutionType.Annotation; }
        }

        public AnnotationActivityExecution()
        {
        }

        /// <summary>
        /// Instantiates a new AnnotationActivityExecution with the supplied label and display properties.
        /// </summary>
        /// <param name="label">The label for this Annotation.</param>
        /// <param name="displayProperties">The display properties of the Annotation.</param>
        public AnnotationActivityExecution(string label, AnnotationDisplayProperties displayProperties)
        {
            this.Label = label;
            this.DisplayProperties = displayProperties;
        }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public AnnotationDisplayProperties DisplayProperties { get; set; }

        [DataMember]
        public string ResultProperties { get; set; }

        [DataMember]
        public string InputProperties { get; set; }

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
                // The flag is raised even when false is assigned, so an explicit false can be told
                // apart from a never-set default.
                IsVisibleIsSet = true;
            }
        }
    }
}
