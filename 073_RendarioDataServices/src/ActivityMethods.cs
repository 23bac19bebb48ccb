using System.Collections.Generic;
using System.Linq;
using Rendario.DataServices.Types;

namespace Rendario.DataServices
{
    /// <summary>
    /// Container class for Service methods involving Activity, etc.
    /// </summary>
    public class ActivityMethods
    {
        private readonly Service _service;

        internal ActivityMethods(Service svc)
        {
            _service = svc;
        }

        /// <summary>
        /// Reads the registered activity classes from config and saves them and their 
        /// ActivityVersions to the database.
        /// </summary>
        /// <returns>A collection of the ActivityVersions for the registered activities.</returns>
        public List<ActivityVersion> RegisterActivities()
        {
            return this.RegisterActivities(null);
        }

        /// <summary>
        /// Reads the registered activity classes from a manifest file and saves them and their 
        /// ActivityVersions to the database.
        /// </summary>
        /// <param name="manifestFilepath">The file path for the manifest containing the activity version xml.</param>
        /// <returns>A collection of the ActivityVersions for the registered activities.</returns>
        public List<ActivityVersion> RegisterActivities(string manifestFilepath)
        {
            ActivitiesManifest actMan = new ActivitiesManifest();
            return (List<ActivityVersion>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return actMan.RegisterManifest(_service.ServiceProxy, _service.SessionHandle, manifestFilepath);
            }, _service);
        }

        /// <summary>
        /// Saves the specified Activity.
        /// </summary>
        /// <param name="activity"></param>
        public void SaveActivity(Activity activity)
        {
            activity.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return _service.ServiceProxy.SaveActivity(activity, _service.SessionHandle, null);
            }, _service);
            // IsDirty is cleared only after the service returns an ID, so an activity that failed
            // to save stays dirty.
            activity.IsDirty = false;          
        }

        /// <summary>
        /// Gets the activity with the specified ID.
        /// </summary>
        /// <param name="activityID"></param>
        /// <returns>A new instance of Activity.</returns>
        public Activity GetActivity(DSID activityID)
        {
            return (Activity)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return _service.ServiceProxy.GetActivity_v2(activityID, null);
            }, _service);
        }

        /// <summary>
        /// Save the specified ActivityVersion.  ActivityVersions are normally created by registering an 
        /// Activity (Software) class, but it is possible to create them dynamically for testing.
        /// </summary>
        /// <param name="activityVersion"></param>
        public void SaveActivityVersion(ActivityVersion activityVersion)
        {
            activityVersion.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return _service.ServiceProxy.SaveActivityVersion(activityVersion, _service.SessionHandle, null);
            }, _service);
            // Node paths and root versions are set after the DSID is known, because they may
            // depend on it.
            activityVersion.SetNodePaths();
            activityVersion.SetRootActivityVersions();
            // Marking the version as saved comes after the two setup calls, so a failure in either
            // leaves it unmarked.
            activityVersion._IsSaved = true;
            activityVersion.IsDirty = false;
        }

        /// <summary>
        /// Gets the ActivityVersion for the specified Activity name.
        /// If the specified activityUniqueName or applicationScope are not found, an exception will be thrown.  
        /// </summary>
        /// <param name="activityUniqueName">Unique name of the activity.  If this name is found for multiple software types,
        /// an exception will be thrown unless a specific
        /// SoftwareType is specified.</param>
        /// <returns></returns>
        public ActivityVersion GetActivityVersion(string activityUniqueName, SoftwareType applicationScope)
        {
            GetActivityVersionsMethodArgs p = new GetActivityVersionsMethodArgs() { ActivityUniqueName = activityUniqueName, ApplicationScope = applicationScope };
            ActivityVersion ret = GetActivityVersion(null, p);
            return ret;
        }

        /// <summary>
        /// Gets the ActivityVersion with the specified DSID.
        /// If the specified activityUniqueName or applicationScope are not found, an exception will be thrown.  
        /// </summary>
        /// <param name="activityVersion"></param>
        /// <returns>A new instance of ActivityVersion.</returns>
        public ActivityVersion GetActivityVersion(DSID activityVersion)
        {
            return this.GetActivityVersion(activityVersion, null);
        }

        internal ActivityVersion GetActivityVersion(DSID activityVersion, GetActivityVersionsMethodArgs args)
        {
            ActivityVersion AC = (ActivityVersion)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return _service.ServiceProxy.GetActivityVersion(activityVersion, args);
            }, _service);
            // A lookup that finds nothing returns null, and the root versions are only set on a
            // real result.
            if (AC != null)
                AC.SetRootActivityVersions();
            return AC;
        }

        /// <summary>
        /// Retrieves all of the ActivityVersions for the activities registered with the system.
        /// </summary>
        public RegisteredActivityVersions GetRegisteredActivityVersions()
        {
            // SoftwareType.Unknown is used as the scope meaning every software type.
            return this.GetRegisteredActivityVersions(SoftwareType.Unknown);
        }

        /// <summary>
        /// Retrieves the ActivityVersions for the activities registered with the system 
        /// for the specified SoftwareType.
        /// </summary>
        public RegisteredActivityVersions GetRegisteredActivityVersions(SoftwareType 
            applicationScope)
        {
            GetActivityVersionsMethodArgs args = new GetActivityVersionsMethodArgs()
            {
                ApplicationScope = applicationScope
            };
            return new RegisteredActivityVersions((List<ActivityVersion>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return _service.ServiceProxy.GetActivityVersions(args);
            }, _service));
        }

        /// <summary>
        /// Convenience method to combine RegisterActivities() with GetRegisteredActivityVersions().
        /// This method reads the registered activity classes from config, saves them and their 
        /// ActivityVersions to the database, then returns the saved ActivityVersions.
        /// </summary>
        /// <returns>A collection of the ActivityVersions for the registered activities.</returns>
        public RegisteredActivityVersions RegisterAndGetActivityVersions()
        {
            return this.RegisterAndGetActivityVersions(null);
        }

        /// <summary>
        /// Convenience method to combine RegisterActivities(File path) with GetRegisteredActivityVersions().
        /// This method reads the registered activity classes from manifest file, saves them and their 
        /// ActivityVersions to the database, then returns the saved ActivityVersions.
        /// </summary>
        /// <param name="manifestFilepath"></param>
        /// <returns>A collection of the ActivityVersions for the registered activities.</returns>
        public RegisteredActivityVersions RegisterAndGetActivityVersions(string manifestFilepath)
        {
            // The list returned by registration is wrapped directly, without a second call to the
            // service.
            return new RegisteredActivityVersions(RegisterActivities(manifestFilepath));
        }

        /// <summary>
        /// Saves a collection of activity executions that were not executed locally. 
        /// All executions in the collection must have StartTimes/EndTimes/Status filled in.
        /// </summary>
        /// <param name="actExecs"></param>
        public void SaveActivityExecutions(List<ActivityExecution> actExecs)
        {
            ServiceHelper.ExecServiceMethod(delegate()
            {
                _service.ServiceProxy.SaveActivityExecutions(actExecs, _service.SessionHandle);
                return;
            }, _service);  
            // Executions are marked clean only after the batch save returns; if the call throws,
            // every item stays dirty.
            foreach (ActivityExecution ae in actExecs)
            {
                ae.IsDirty = false;
            }
        }

        /// <summary>
        /// Gets all ActivityExecutions assocaited to the parent ActivityExecution.
        /// </summary>
        /// <param name="parentActivityExecution"></param>
        /// <returns>A collection of new ActivityExecution instances.</returns>
        public List<ActivityExecution> GetActivityExecutions_ByParentActivityExec(ActivityExecution parentActivityExecution)
        {
            return GetActivityExecutions_ByParentActivityExec(parentActivityExecution, null);
        }

        /// <summary>
        /// Gets all ActivityExecutions assocaited to the parent ActivityExecution.
        /// </summary>
        /// <param name="parentActivityExecution"></param>
        /// <param name="filterByAgentID">Limit the results only those files where the 
        /// specified agent interacted with (viewed, edited, etc) the file, passing NULL will disable
        /// the filter selections.</param>
        /// <returns>A collection of new ActivityExecution instances.</returns>
        public List<ActivityExecution> GetActivityExecutions_ByParentActivityExec(ActivityExecution parentActivityExecution, DSID 
            filterByAgentID)
        {
            MethodArgs args = new MethodArgs();
            // A null or empty agent ID leaves FilterByAgentID unset, which turns the filter off.
            if (!DSID.IsNullOrEmpty(filterByAgentID)) { args.FilterByAgentID = filterByAgentID.Value; }
            ActivityExecution parentWithNoChildren = parentActivityExecution;
            // The caller's child list is swapped for an empty one during the request and put back
            // afterwards; it keeps the children out of the request.
            List<ActivityExecution> children = parentWithNoChildren.ChildActivityExecutions;
            parentWithNoChildren.ChildActivityExecutions = new List<ActivityExecution>();
            try
            {
                return (List<ActivityExecution>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
                {
                    return _service.ServiceProxy.GetActivityExecutions_ByParentActivityExec_v2(parentWithNoChildren, args);
                }, _service);
            }
            finally
            {
                parentWithNoChildren.ChildActivityExecutions = children;
            }
        }

        /// <summary>
        /// Gets all ActivityExecutions assocaited to the parent ActivityExecution.
        /// </summary>
        /// <param name="parentActivityExecution"></param>
        /// <returns>A collection of new ActivityExecution instances.</returns>
        public List<ActivityExecution> GetActivityExecutions_ByParentActivityExec(DSID parentActivityExecution)
        {
            return GetActivityExecutions_ByParentActivityExec(parentActivityExecution, null);
        }

        /// <summary>
        /// Gets all ActivityExecutions assocaited to the parent ActivityExecution.
        /// </summary>
        /// <param name="parentActivityExecution"></param>
        /// <param name="filterByAgentID">Limit the results only those files where the 
        /// specified agent interacted with (viewed, edited, etc) the file, passing NULL will disable
        /// the filter selections.</param>
        /// <returns>A collection of new ActivityExecution instances.</returns>
        public List<ActivityExecution> GetActivityExecutions_ByParentActivityExec(DSID parentActivityExecution, DSID
            filterByAgentID)
        {
            // Only the DSID is needed to look up children, so a throwaway execution is built
            // around it.
            ActivityExecution dummy = new ActivityExecution() { DSID = parentActivityExecution };
            return GetActivityExecutions_ByParentActivityExec(dummy, filterByAgentID);
        }

        /// <summary>
        /// Saves the specified activity execution.
        /// </summary>
        /// <param name="activityExecution"></param>
        public void SaveActivityExecution(ActivityExecution activityExecution)
        {
            SaveActivityExecution(activityExecution, null);
        }

        /// <summary>
        /// Saves the specified activity execution.
        /// </summary>
        /// <param name="activityExecution"></param>
        /// <param name="args"></param>
        public void SaveActivityExecution(ActivityExecution activityExecution, MethodArgs args)
        {
            // The original object graph is captured here so it can be restored after the save; the
            // request below is sent with slimmed-down references to keep the serialized message
            // small and free of cycles.
            ActivityVersion av = activityExecution.ActivityVersion;
            ActivityVersionNode avn = activityExecution.ActivityVersionNode;
            ActivityExecution pae = activityExecution.ParentActivityExecution;
            List<ActivityExecution> cae = activityExecution.ChildActivityExecutions;

            // When both a node and a version are set, only the node is slimmed; the version
            // reference is then sent as it was.
            if (avn != null)
            {
                // Only DSIDs and the node path are sent. A version with a null ParentActivity is
                // sent without one.
                activityExecution.ActivityVersionNode = new ActivityVersionNode()
                {
                    ActivityVersion = (avn.ActivityVersion != null) ? new ActivityVersion()
                    {
                        DSID = avn.ActivityVersion.DSID,
                        ParentActivity = (avn.ActivityVersion.ParentActivity != null) ? new Activity() { DSID = avn.ActivityVersion.ParentActivity.DSID } : null
                    } : null,
                    RootActivityVersion = (avn.RootActivityVersion != null) ? new ActivityVersion()
                    {
                        DSID = avn.RootActivityVersion.DSID,
                        ParentActivity = (avn.RootActivityVersion.ParentActivity != null) ? new Activity() { DSID = avn.RootActivityVersion.ParentActivity.DSID } : null
                    } : null,
                    NodePath = avn.NodePath
                };
            }
            else if (av != null)
            {
                // A version without a parent activity is still sent by DSID alone rather than
                // rejected.
                if (av.ParentActivity != null)
                {
                    activityExecution.ActivityVersion = new ActivityVersion()
                    {
                        DSID = av.DSID,
                        ParentActivity = new Activity() { DSID = av.ParentActivity.DSID }
                    };
                }
                else
                    activityExecution.ActivityVersion = new ActivityVersion() { DSID = av.DSID };
            }
            if (pae != null)
                activityExecution.ParentActivityExecution = new ActivityExecution() { DSID = pae.DSID };
            // Children are swapped for an empty list so they are not sent with the parent; a null
            // or empty list is left untouched.
            if (cae != null && cae.Count > 0)
                activityExecution.ChildActivityExecutions = new List<Rendario.DataServices.Types.ActivityExecution>();
            SaveActivityExecutionReturnVals retv;
            try
            {
                retv = (SaveActivityExecutionReturnVals)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
                {
                    return _service.ServiceProxy.SaveActivityExecution_v2(activityExecution, _service.SessionHandle, args);
                }, _service);
            }
            catch
            {
                activityExecution.ParentActivityExecution = pae;
                activityExecution.ActivityVersion = av;
                activityExecution.ActivityVersionNode = avn;
                activityExecution.ChildActivityExecutions = cae;
                throw;
            }
            // The DSID is assigned before the originals are restored; if the service call fails,
            // the captured references are put back before the error propagates.
            activityExecution.DSID = retv.ElementID;
            
            //if a processing threshold was hit the return values might have an updated id for metadata or propertyset
            //in this circumstance update the client instance objects accordingly.
            if (!DSID.IsNullOrEmpty(retv.MetadataID))
            {
                // Only types implementing IHasMetadata receive the new metadata ID; for other
                // types the returned ID is ignored.
                if ((activityExecution as IHasMetadata) != null)
                    ((IHasMetadata)activityExecution).Metadata.DSID = retv.MetadataID;
            }
            if (!DSID.IsNullOrEmpty(retv.PropertySetID))
            {
                // The property set ID applies only to PatterningActivityExecution; any other type
                // ignores it.
                if ((activityExecution as PatterningActivityExecution) != null)
                    ((PatterningActivityExecution)activityExecution).ApplicationFileData.DSID = retv.PropertySetID;
            }

            // The captured references are put back so the caller's object graph looks the same as
            // before the save.
            activityExecution.ParentActivityExecution = pae;
            activityExecution.ActivityVersion = av;
            activityExecution.ActivityVersionNode = avn;
            activityExecution.ChildActivityExecutions = cae;
            // The saved execution is appended to its parent's children unless a save before this
            // one already put it there.
            if (activityExecution.ParentActivityExecution != null && !activityExecution.ParentActivityExecution.ChildActivityExecutions.Contains(activityExecution))
            {
                activityExecution.ParentActivityExecution.ChildActivityExecutions.Add(activityExecution);
            }
            // The status update counter starts again from zero after each successful save.
            activityExecution.StatusUpdateCount = 0;      

            activityExecution.IsDirty = false;
        }

        /// <summary>
        /// Gets an activity execution by ActivityExecutionID.
        /// </summary>
        /// <param name="activityExecutionID"></param>
        /// <returns>An instance of the specified activity object.</returns>
        public ActivityExecution GetActivityExecution(DSID activityExecutionID, bool includeHistory)
        {
            return this.GetActivityExecution(activityExecutionID, includeHistory, null);
        }

        /// <summary>
        /// Gets an activity execution by ActivityExecutionID.
        /// </summary>
        /// <param name="activityExecutionID"></param>
        /// <param name="includeHistory"></param>
        /// <param name="filterByAgentID">Limit the results only those that the 
        /// an agent interacted with (viewed, edited, etc), passing NULL will disable
        /// the filter selections.</param>
        /// <returns>An instance of the specified activity object.</returns>
        public ActivityExecution GetActivityExecution(DSID activityExecutionID, bool includeHistory, DSID filterByAgentID)
        {
            MethodArgs args = new MethodArgs();
            if (!DSID.IsNullOrEmpty(filterByAgentID)) { args.FilterByAgentID = filterByAgentID.Value; }
            // The check runs after the args are built but before any service call, so an empty ID
            // never reaches the service.
            if (activityExecutionID == DSID.Empty) { throw new DSArgumentException("DSID cannot be empty"); }
            return (ActivityExecution)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return _service.ServiceProxy.GetActivityExecution(activityExecutionID, includeHistory, args);
            }, _service);
        }

        /// <summary>
        /// This is not a metho dthat should be used by client code.  It is called by the repository to set 
        /// instance properties after automatically inserting a metadata record.
        /// Client code should use GetActivityExecution_ByActivityVersion().  This method is not marked as 
        /// obsolete becuase there is a test that references it.
        /// </summary>
        /// <param name="activityVersionID"></param>
        /// <param name="includeHistory"></param>
        /// <returns></returns>
        public ActivityExecution GetActivityExecution_ByActivityVersionID(DSID activityVersionID, bool includeHistory)
        {
            return GetActivityExecution_ByActivityVersion(activityVersionID, includeHistory);
        }

        /// <summary>
        /// Gets an ActivityExecution by ActivityVersionID.
        /// </summary>
        /// <param name="activityVersionID"></param>
        /// <param name="includeHistory"></param>
        /// <returns>An instance of ActivityExecution.</returns>
        public ActivityExecution GetActivityExecution_ByActivityVersion(DSID activityVersionID, 
            bool includeHistory)
        {
            if (activityVersionID == DSID.Empty) { throw new DSArgumentException("DSID cannot be empty"); }
            return (ActivityExecution)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return _service.ServiceProxy.GetActivityExecution_ByActivityVersion(activityVersionID,
                    includeHistory, new MethodArgs());
            }, _service);
        }

        /// <summary>
        /// Gets an ActivityExecution by ActivityVersionID.
        /// </summary>
        /// <param name="activityVersion"></param>
        /// <param name="includeHistory"></param>
        /// <returns>An instance of the specified activity object.</returns>
        public ActivityExecution GetActivityExecution_ByActivityVersion(ActivityVersion activityVersion, 
            bool includeHistory)
        {
            if (activityVersion == null){ throw new DSArgumentException("ActivityVersion cannot be null"); }
            // The cast lets the DSID be compared with null and with Empty as separate cases, each
            // giving its own message.
            if ((DSID)activityVersion.DSID == null){ throw new DSArgumentException("ActivityVersion DSID cannot be null");}
            DSID activityVersionID = (DSID)activityVersion.DSID;
            if (activityVersionID == DSID.Empty){throw new DSArgumentException("DSID cannot be empty");}
            return GetActivityExecution_ByActivityVersion(activityVersionID, includeHistory);
        }

        /// <summary>
        /// Gets an instance of the ActivityExecution that matches the specified unique identifier is testing.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="includeHistory"></param>
        /// <returns>An instance of the specified activity object.</returns>
        public ActivityExecution GetActivityExecution_ByIdentifier(Identifier identifier, 
            bool includeHistory)
        {
            return this.GetActivityExecution_ByIdentifier(identifier, includeHistory, null);
        }

        /// <summary>
        /// Gets an instance of the ActivityExecution that matches the specified unique identifier is testing.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="includeHistory"></param>
        /// <param name="filterByAgentID">Limit the results only those files where the 
        /// specified agent interacted with (viewed, edited, etc) the file, passing NULL will disable
        /// the filter selections.</param>
        /// <returns>An instance of the specified activity object.</returns>
        public ActivityExecution GetActivityExecution_ByIdentifier(Identifier identifier, 
            bool includeHistory, DSID filterByAgentID)
        {
            MethodArgs args = new MethodArgs();
            if (!DSID.IsNullOrEmpty(filterByAgentID)) { args.FilterByAgentID = filterByAgentID.Value; }
            return (ActivityExecution)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return _service.ServiceProxy.GetActivityExecution_ByIdentifier(identifier, 
                    includeHistory, args);
            }, _service);
        }

        /// <summary>
        /// Saves the beam control data.
        /// The client code should call SaveActivityExection() prior to calling this method 
        /// to ensure that the ActivityExecutionID is available.
        /// </summary>
        /// <param name="beamControl"></param>
        /// <param name="activityExecutionID"></param>
        public void SaveBeamControl(BeamControl beamControl, DSID activityExecutionID)
        {
            ServiceHelper.ExecServiceMethod(delegate()
            {
                _service.ServiceProxy.SaveBeamControl(beamControl, activityExecutionID, 
                    _service.SessionHandle, null);
                return;
            }, _service);
        }

        /// <summary>
        /// Saves the beam control data.
        /// </summary>
        /// <param name="beamControl"></param>
        /// <param name="activityExecution"></param>
        public void SaveBeamControl(BeamControl beamControl, ActivityExecution activityExecution)
        {
            if (activityExecution == null) { throw new DSArgumentException("ActivityExecution cannot be null"); }
            // A null DSID and an empty DSID are rejected separately, so the caller can tell which
            // precondition failed.
            if ((DSID)activityExecution.DSID == null) { throw new DSArgumentException("ActivityExecution DSID cannot be null"); }
            DSID activityExecutionID = (DSID)activityExecution.DSID;
            if (activityExecutionID == DSID.Empty) { throw new DSArgumentException("DSID cannot be empty"); }
            SaveBeamControl(beamControl, activityExecutionID);
        }

        /// <summary>
        /// Saves the specified metrology session.
        /// </summary>
        /// <param name="metrologySession"></param>
        /// <param name="forFileID">When saving a metrology session the source file id is required to support
        /// the update visibility type</param>
        /// <param name="updateOtherSessionsVisibilityType">Allows the saved session to specify that other related
        /// sessions for the same source file will be updated (visiblie/not visible) base on user settings.</param>
        public void SaveMetrologySession(MetrologySessionActivityExecution metrologySession, DSID forFileID,
            MetrologySessionUpdateVisibilityType updateOtherSessionsVisibilityType)
        {
            SaveMetrologySessionMethodArgs mArgs = new SaveMetrologySessionMethodArgs()
            {
                UpdateVisibilityType = updateOtherSessionsVisibilityType,
                ForFileID = forFileID
            };            
            // The metrology options go through the generic execution save as its MethodArgs, so
            // the same reference slimming and restoring applies.
            this.SaveActivityExecution(metrologySession, mArgs);
        }

        /// <summary>
        /// Changes the status of an activity or activity execution already saved in the database.
        /// </summary>
        /// <param name="activityExecution"></param>
        /// <param name="activityExecutionStatus"></param>
        public void UpdateActivityExecutionStatus(ActivityExecution activityExecution, ActivityExecutionStatus activityExecutionStatus)
        {
            // Only the DSID is checked here; a null activityExecution fails on this line with a
            // NullReferenceException instead.
            if (activityExecution.DSID == DSID.Empty) { throw new DSArgumentException("activityExecution must be saved before calling update."); }
            if (activityExecutionStatus == ActivityExecutionStatus.Empty){ throw new DSArgumentException("activityExecutionStatus cannot be empty");}
            ServiceHelper.ExecServiceMethod(delegate()
            {
                _service.ServiceProxy.UpdateActivityExecutionStatus(activityExecution.DSID, activityExecutionStatus, 
                    _service.SessionHandle, null);
                return;
            }, _service);  
            // The local Status is changed only after the service call returns, so a failed call
            // leaves it as it was.
            activityExecution.Status = activityExecutionStatus;         
        }

        /// <summary>
        /// Use this method to hide/make activity executions visible from/to the collection.
        /// </summary>
        /// <param name="visibleElements"></param>
        public void UpdateActivityExecutionsVisibility(List<VisibleElement> visibleElements)
        {
            // A null list throws a NullReferenceException here instead of a DSArgumentException.
            if (visibleElements.Count == 0) { throw new DSArgumentException("Collection to update must contain at least one object."); }
            ServiceHelper.ExecServiceMethod(delegate()
            {
                _service.ServiceProxy.UpdateActivityExecutionsVisibility(visibleElements, null, null);
                return;
            }, _service);                    
        }

        /// <summary>
        /// Use this method to delete an Activity with the specified DSID.  
        /// Parameters allow for deleting all related child records.
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="hardDelete"></param>
        /// <param name="deleteChildRecords"></param>
        /// <returns>The total number of records affected.</returns>
        public int DeleteActivity(Activity activity, bool hardDelete, bool deleteChildRecords)
        {
            // deleteRelatedLocations is passed as true, but the overload it reaches ignores that
            // argument.
            return DeleteActivity(activity, hardDelete, deleteChildRecords, true, false);
        }

        /// <summary>
        /// Use this method to delete an Activity with the specified DSID.
        /// Parameters allow for deleting all related child records.
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="hardDelete"></param>
        /// <param name="deleteChildRecords"></param>
        /// <param name="deleteRelatedLocations"></param>
        /// <param name="keepFilesOnDisk"></param>
        /// <returns>The total number of records affected.</returns>
        public int DeleteActivity(Activity activity, bool hardDelete, bool deleteChildRecords, bool deleteRelatedLocations,
            bool keepFilesOnDisk)
        {
            // deleteRelatedLocations is not forwarded, so it has no effect on the delete.
            return this.deleteHelper(activity.DSID, ElementType.Activity, hardDelete, deleteChildRecords, keepFilesOnDisk);
        }

        /// <summary>
        /// Use this method to delete an ActivityVersion with the specified DSID.
        /// Parameters allow for deleting all related child records.
        /// </summary>
        /// <param name="activityVersion"></param>
        /// <param name="hardDelete"></param>
        /// <param name="deleteChildRecords"></param>
        /// <returns>The total number of records affected.</returns>
        public int DeleteActivityVersion(ActivityVersion activityVersion, bool hardDelete, bool deleteChildRecords)
        {
            return this.DeleteActivityVersion(activityVersion, hardDelete, deleteChildRecords, true, false);
        }

        /// <summary>
        /// Use this method to delete an ActivityVersion with the specified DSID.
        /// Parameters allow for deleting all related child records.
        /// </summary>
        /// <param name="activityVersion"></param>
        /// <param name="hardDelete"></param>
        /// <param name="deleteChildRecords"></param>
        /// <param name="deleteRelatedLocations"></param>
        /// <param name="keepFilesOnDisk"></param>
        /// <returns>The total number of records affected.</returns>
        public int DeleteActivityVersion(ActivityVersion activityVersion, bool hardDelete, bool deleteChildRecords, bool deleteRelatedLocations,
            bool keepFilesOnDisk)
        {
            return this.deleteHelper(activityVersion.DSID, ElementType.ActivityVersion, hardDelete, deleteChildRecords, keepFilesOnDisk);
        }

        /// <summary>
        /// Use this method to delete an ActivityExecution with the specified DSID.  
        /// Parameters allow for deleting all related child records.
        /// </summary>
        /// <param name="activityExecution"></param>
        /// <param name="hardDelete"></param>
        /// <param name="deleteChildRecords"></param>
        /// <returns>The total number of records affected.</returns>
        public int DeleteActivityExecution(ActivityExecution activityExecution, bool hardDelete, bool deleteChildRecords)
        {
            return this.DeleteActivityExecution(activityExecution, hardDelete, deleteChildRecords, true, false);
        }

        /// <summary>
        /// Use this method to delete an ActivityExecution with the specified DSID.  
        /// Parameters allow for deleting all related child records.
        /// </summary>
        /// <param name="activityExecution"></param>
        /// <param name="hardDelete"></param>
        /// <param name="deleteChildRecords"></param>
        /// <param name="deleteRelatedLocations"></param>
        /// <param name="keepFilesOnDisk"></param>
        /// <returns>The total number of records affected.</returns>
        public int DeleteActivityExecution(ActivityExecution activityExecution, bool hardDelete, bool deleteChildRecords, bool deleteRelatedLocations,
            bool keepFilesOnDisk)
        {
            return this.deleteHelper(activityExecution.DSID, ElementType.ActivityExecution, hardDelete, deleteChildRecords, keepFilesOnDisk);
        }

        private int deleteHelper(DSID elementID, ElementType elementType, bool hardDelete, 
            bool deleteChildRecords, bool keepFilesOnDisk)
        {            
            DeleteElementMethodArgs methodArgs = new DeleteElementMethodArgs()
            {
                DeleteChildRecords = deleteChildRecords,
                SkipDeletePhysicalFiles = keepFilesOnDisk
            };
            // The service returns a boxed count of affected records, which is unboxed to int here.
            return (int)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return (object)_service.ServiceProxy.DeleteElement(elementID, hardDelete, elementType,
                    _service.SessionHandle, methodArgs);
            }, _service);                   
        }
    }
}
