/*
 * Describes a line activity execution: begin and end X and Y coordinates with display properties,
 * plus free-text result and input property strings, all serialized by the data contract. The
 * override reports Line as the execution type. Assigning IsVisible also raises IsVisibleIsSet, and
 * VisibleElementID is the execution's own DSID, as with the annotation execution.
 */
#region Imports
using System.Runtime.Serialization;
#endregion

namespace Rendario.DataServices.Types
{
    [DataContract]
    public class LineActivityExecution : ActivityExecution, IActivityExecutionExtended, IHasVisibility
    {
        internal override ActivityExecutionType ActivityExecutionType
        {
            get { return ActivityExecutionType.Line; }
        }

        public LineActivityExecution()
        {
        }

        /// <summary>
        /// The coordinates are stored exactly as given, with no ordering or range check, so the
        /// begin and end points may be equal or in either order.
        /// </summary>
        public LineActivityExecution(double beginX, double beginY, double endX, double endY, LineDisplayProperties displayProperties)
        {
            this.BeginX = beginX;
            this.BeginY = beginY;
            this.EndX = endX;
            this.EndY = endY;
            this.DisplayProperties = displayProperties;
        }

        [DataMember]
        public double BeginX { get; set; }

        [DataMember]
        public double BeginY { get; set; }

        [DataMember]
        public double EndX { get; set; }

        [DataMember]
        public double EndY { get; set; }

        [DataMember]
        public LineDisplayProperties DisplayProperties { get; set; }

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
                IsVisibleIsSet = true;
            }
        }
    }
}
