/*
 * Holds one run of an activity as a WCF data contract that travels between client and service. The
 * constructor gives every instance empty child, location and tag collections and minimum
 * timestamps. Save and the UpdateStatus overloads pass the object to the service's activity
 * methods, reached through the lazily resolved Service inherited from Element. Assigning Status
 * moves the previous real status into StatusHistory and bumps StatusUpdateCount, so history only
 * grows through that setter. An execution refers to either an ActivityVersion or an
 * ActivityVersionNode, never both, and the single Location view reads and rewrites the first slot
 * of Locations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace Rendario.DataServices.Types
{
    #region ActivityExecution
    // The KnownType list lets DataContractSerializer accept these subclasses wherever a member is
    // declared with a base type such as ActivityExecution or LocationBase. A subtype sent over the
    // wire without being listed here is rejected by the serializer.
    [DataContract]
    [KnownType(typeof(Locator))]
    [KnownType(typeof(LocationBase))]
    // Locations
    [KnownType(typeof(Location))]
    [KnownType(typeof(LocationXY))]
    [KnownType(typeof(LocationXYZ))]
    [KnownType(typeof(LocationXYZRTT))]
    [KnownType(typeof(LocationSite))]
    [KnownType(typeof(LocationEnumerated))]
    [KnownType(typeof(LocationIndexed))]
    [KnownType(typeof(LocationRowColumn))]
    [KnownType(typeof(LocationMetrologyPoint))]
    // Location Collections
    [KnownType(typeof(LocationCollection))]
    [KnownType(typeof(LocationCollectionXY))]
    [KnownType(typeof(LocationCollectionXYZ))]
    [KnownType(typeof(LocationCollectionXYZRTT))]
    [KnownType(typeof(LocationCollectionEnumerated))]
    [KnownType(typeof(LocationCollectionIndexed))]
    [KnownType(typeof(LocationCollectionRowColumn))]
    [KnownType(typeof(LocationCollectionMetrologyPoint))]
    [KnownType(typeof(LocationCollectionRegionOfInterest))]
    [KnownType(typeof(LocationCollectionDefect))]

    // Activity Executions
    [KnownType(typeof(LineActivityExecution))]
    [KnownType(typeof(AnnotationActivityExecution))]
    [KnownType(typeof(DataOperationActivityExecution))]
    [KnownType(typeof(GisActivityExecution))]
    [KnownType(typeof(GisInsertRetractActivityExecution))]
    [KnownType(typeof(GisOpenCloseActivityExecution))]
    [KnownType(typeof(GisHeatActivityExecution))]
    [KnownType(typeof(PatterningActivityExecution))]
    [KnownType(typeof(MatchImageActivityExecution))]
    [KnownType(typeof(AngleActivityExecution))]
    [KnownType(typeof(RectangleActivityExecution))]
    [KnownType(typeof(EdgeFinderActivityExecution))]
    [KnownType(typeof(LineFitActivityExecution))]
    [KnownType(typeof(AlignFeatureActivityExecution))]
    [KnownType(typeof(MetrologySessionActivityExecution))]
	[KnownType(typeof(ItemOrientation))]
	[KnownType(typeof(PolygonActivityExecution))]
    public class ActivityExecution : Element, ISaveable, IDeletable
    {
        /// <summary>
        /// If ActivityVersion returns null then the containing object's ActivityVersion property has not been set
        /// </summary>
        private ActivityVersion _activityVersion;

        // Mutually exclusive with _activityVersion: both property setters keep at most one of the
        // two non-null.
        private ActivityVersionNode _activityVersionNode;
        private const string ActivityVersionConflictMessage = "Both the ActivityVersion and ActivityVersionNode Properties cannot be set simultaneously.";
        private const string LocationConflictMessage = "The Location property cannot be set once the Locations property has already been set.";
     
        #region Constructor
        // Field initialisers run before the constructor body, so Status and StatusHistory are
        // non-null from the start.
        private ActivityExecutionStatus _activityExecutionStatus = new ActivityExecutionStatus();
        private ActivityExecutionStatusHistory _activityExecutionStatusHistory = new ActivityExecutionStatusHistory();      
        // Locations and Tags are assigned to the _locations and _tags fields inherited from
        // Element, which Element.IsDirty inspects. StartedDtm and StatusDtm start at
        // DateTimeOffset.MinValue, so a time that was never set reads as that value rather than as
        // the current time.
        public ActivityExecution()
        {
            HistoryIsComplete = true;
            ChildActivityExecutions = new List<ActivityExecution>();
            this.Locator = new Locator();
            Locations = new LocationCollection();
            Tags = new TagCollection();
            StatusUpdateCount = 0;
            StartedDtm = DateTimeOffset.MinValue;
            StatusDtm = DateTimeOffset.MinValue;
        }       
        #endregion

        #region Methods
        /// <summary>
        /// Create or Update only
        /// </summary>
        public void Save()
        {
            // Delegates creation or update to the service; Element.Service decides once which
            // Service instance is used and caches it.
            this.Service.ActivityMethods.SaveActivityExecution(this);
        }
        public void UpdateStatus(ActivityExecutionStatus newStatus)
        {
            this.Service.ActivityMethods.UpdateActivityExecutionStatus(this, newStatus);
        }
        // Wraps the enum value and time in a new ActivityExecutionStatus and goes through the same
        // service call as the status-object overload.
        public void UpdateStatus(ActivityExecStatus newStatus, DateTimeOffset dateTime)
        {
            this.Service.ActivityMethods.UpdateActivityExecutionStatus(this, new ActivityExecutionStatus(newStatus, dateTime));
        }
           /// <summary>
        /// Create or Updates 
        /// </summary>
        /// <param name="newStatus"></param>
        /// <param name="dateTime"></param>
        public void UpdateStatus(ActivityExecStatus newStatus, DateTimeOffset dateTime, string message, ActivityExecutionAgentType activityExecutionAgentType)
        {
            // Also carries a message and the kind of agent reporting the change in the status it
            // builds before sending.
            this.Service.ActivityMethods.UpdateActivityExecutionStatus(this, new ActivityExecutionStatus(newStatus, dateTime, message, activityExecutionAgentType));
        }
     
        #endregion

        #region Properties       
        [DataMember]
        public System.DateTimeOffset StartedDtm
        {
            get;
            set;
        }        
        [DataMember]
        public System.DateTimeOffset StatusDtm
        {
            get;
            set;
        }           
        [DataMember]
        public ActivityVersion ActivityVersion
        {
            get { return this._activityVersion; }
            set
            {
                // Assigning null is always allowed, so to switch from a node to a version you must
                // clear ActivityVersionNode first; assigning a non-null version while a node is
                // held throws InvalidOperationException.
                if (this._activityVersionNode != null && value != null)
                {
                    throw new InvalidOperationException(ActivityVersionConflictMessage);
                }

                this._activityVersion = value;
            }
        }
        [DataMember]
        public ActivityVersionNode ActivityVersionNode
        {
            get { return this._activityVersionNode; }
            set
            {
                // Mirror of the ActivityVersion check: a non-null node is refused while a version
                // is set.
                if (this._activityVersion != null && value != null)
                {
                    throw new InvalidOperationException(ActivityVersionConflictMessage);
                }

                this._activityVersionNode = value;
            }
        }
        [DataMember]
        public ActivityExecutionStatus Status
        {
            get
            {
                // Recreates a default status if the field was set to null, so callers never get
                // null here.
                return _activityExecutionStatus ?? (_activityExecutionStatus = new ActivityExecutionStatus());
            }

            set
            {
                // Archives the outgoing status only when the old and new values are both real,
                // meaning non-null and not Empty. For example, with status A current, assigning B
                // appends A to StatusHistory and moves StatusUpdateCount from 0 to 1. Assigning
                // Empty, or assigning anything while the current value is Empty, just replaces it
                // without a history entry.
                if (value != ActivityExecutionStatus.Empty && _activityExecutionStatus != null && _activityExecutionStatus != ActivityExecutionStatus.Empty)
                {
                    _activityExecutionStatusHistory.Add(_activityExecutionStatus);
                    StatusUpdateCount++;
                }
                _activityExecutionStatus = value;
            }
        }
        [DataMember]
        public string ExceptionDetail
        {
            get; 
            set;
        }
        [DataMember]
        public ActivityExecutionStatusHistory StatusHistory
        {
            get
            {
                return _activityExecutionStatusHistory;
            }

            set
            {
                // Replacing the history object means later status changes append to the new
                // collection; the earlier entries are not carried over.
                _activityExecutionStatusHistory = value;
            }
        }

        public bool HistoryIsComplete { get; internal set; }

        #region static types
        // Subclasses override this to identify themselves; its numeric value is what
        // ActivityExecutionTypeID reports.
        internal virtual ActivityExecutionType ActivityExecutionType
        {
            get { return ActivityExecutionType.Unknown; }
        }

        // Passed by Element's Delete methods to tell the service which kind of element the DSID
        // belongs to.
        internal override ElementType ElementType
        {
            get { return ElementType.ActivityExecution; }
        }    
                   

        // The getter recomputes the number from the runtime subclass on every read, with the base
        // class giving Unknown. The empty setter only lets the serializer assign the member;
        // whatever arrives is discarded.
        [DataMember]
        [Browsable(false)]
        public int ActivityExecutionTypeID
        {
            get { return (int)this.ActivityExecutionType; }
            set { /* Prop for reflection. This value not used*/ }
        }

        // Counts how many statuses the Status setter has pushed into history; it starts at 0 and
        // travels with the contract.
        [DataMember]
        internal int StatusUpdateCount { get; set; }

        #endregion

        #region Used In Search
        [DataMember]
        public Item Item
        {
            get;
            set;
        }

        [DataMember]
        [Obsolete("Use the Location property instead.")]
        public Locator Locator
        {
            get;
            set;
        }
        #region Locations
        public ILocation Location
        {
            get
            {
                // Returns the first entry of Locations, or null when the collection is null or
                // empty.
                if (Locations != null && Locations.Count > 0)
                    return Locations[0];
                else
                    return null;
            }
            set
            {
                // A non-null value is refused only when two or more locations are present; with
                // zero or one entry it replaces the whole collection. Passing null clears
                // Locations whatever its size.
                if (Locations != null && Locations.Count > 1 && value!=null)
                {
                    throw new InvalidOperationException(LocationConflictMessage);
                }
                var loc = value;

                // Sets the default role on the passed object itself, so the caller's instance is
                // changed as well.
                if (loc != null && loc.LocationRole == LocationRole.Unknown)
                {
                    loc.LocationRole = LocationRole.Actual;
                }

                // When Locations is null the assignment has no effect.
                if (Locations != null)
                {
                    if (loc != null)
                    {
                        Locations.Clear();
                        Locations.Add(loc as LocationBase);
                    }
                    else
                    {
                        Locations.Clear();
                    }
                }
            }
        }

        [DataMember]
        public LocationCollection Locations
        {
            get
            {
                // Backed by Element's _locations field, which Element.IsDirty reads, so replacing
                // the collection also replaces what dirty tracking checks.
                return _locations;
            }
            set
            {
                _locations = value;
            }
        }
        #endregion
        [DataMember]
        public TagCollection Tags
        {
            get
            {
                // Backed by Element's _tags, which Element.IsDirty also reads.
                return _tags;
            }
            set
            {
                _tags = value;
            }
        }
        #endregion

        [DataMember]
        public ActivityExecution ParentActivityExecution { get; set; }

        private List<ActivityExecution> _childActivityExecutions;
        [DataMember]
        public List<ActivityExecution> ChildActivityExecutions
        {
            get { return _childActivityExecutions; }
            // Parent links are set only on assignment: each child in the new list gets
            // ParentActivityExecution set to this, while items added to the list afterwards are
            // not linked. A null list makes the loop throw NullReferenceException.
            internal set
            {
                _childActivityExecutions = value;
                foreach (var child in _childActivityExecutions)
                {
                    child.ParentActivityExecution = this;
                }
            }
        }
        [DataMember]
        public string NodeName { get; set; }
        [DataMember]
        public ProcessRole ProcessRole { get; set; }
        [DataMember]
        public long SecurityContextID
        {
            // Stored in Element's _securityContextID, which Element's constructor sets to -1, so
            // an execution reads -1 until a context is assigned.
            get { return this._securityContextID; }
            set { this._securityContextID = value; }
        }

		[DataMember]
		public ItemOrientation ItemOrientation { get; set; }
        #endregion
    }
    #endregion
}
