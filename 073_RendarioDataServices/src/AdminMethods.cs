using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.DataServices.Types;

namespace Rendario.DataServices
{
    /// <summary>
    /// Container class for the admin methods on the Service.
    /// </summary>
    public class AdminMethods
    {
        private readonly Service service;

        internal AdminMethods(Service svc)
        {
            service = svc;
        }

        /// <summary>
        /// If the data purge service has been stopped, this will restart it.
        /// </summary>
        public void StartDataPurgeService()
        {
            // The proxy method group is passed straight in, because it takes no arguments and
            // returns nothing.
            ServiceHelper.ExecServiceMethod(service.ServiceProxy.StartDataPurgeService, service);
        }

        /// <summary>
        /// Stops the data purge service, if it is running.
        /// </summary>
        public void StopDataPurgeService()
        {
            ServiceHelper.ExecServiceMethod(service.ServiceProxy.StopDataPurgeService, service);
        }

        /// <summary>
        /// Enables the data purging code and executes the purge immediately.
        /// </summary>
        /// <returns></returns>
        public int ExecuteDataPurge()
        {
            // Each return value comes back as an object from the helper, so it is boxed here and
            // unboxed again by the cast.
            return (int)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return (object)service.ServiceProxy.ExecuteDataPurge();
            }, service);
        }

        /// <summary>
        /// Executes the database code to process the file deletion queue.  
        /// The OngoingStateQueueRecord table is processed and any files on disk are deleted.
        /// </summary>
        /// <returns>The number of records processed from the file queue.</returns>
        public int ExecuteDeleteFileQueue(MethodArgs args)
        {
            return (int)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return (object)service.ServiceProxy.ExecuteDeleteFileQueue(args);
            }, service);
        }

        /// <summary>
        /// Gets the data purge subject area for the specified Metadata Database object type.  This method is for 
        /// use by the data purge edit tool.  
        /// </summary>
        /// <param name="dataPurgeSubjectArea"></param>
        /// <returns></returns>
        public List<DataPurgeSubjectArea> GetDataPurgeSubjectArea(DataPurgeSubjectArea dataPurgeSubjectArea)
        {
            return (List<DataPurgeSubjectArea>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return service.ServiceProxy.GetDataPurgeSubjectArea(dataPurgeSubjectArea);
            }, service);
        }

        /// <summary>
        /// Update the Retain Days value for the specified subject area.  This method requires 
        /// the subject area name and the SoftwareType Enum be set.
        /// </summary>
        /// <param name="dataPurgeSubjectArea"></param>
        /// <returns></returns>
        public int UpdateDataPurgeSubjectArea_RetainDays(DataPurgeSubjectArea dataPurgeSubjectArea)
        {
            return (int)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return (object)service.ServiceProxy.UpdateDataPurgeSubjectArea_RetainDays(dataPurgeSubjectArea);
            }, service);
        }

        /// <summary>
        /// Gets information regarding the data purging settings and recent activity, if the monitor has max error
        /// count that is reached the data purge and delete fil queue service will be disabled.
        /// </summary>
        /// <returns></returns>
        public DataPurgeStatus GetDataPurgeStatus()
        {
            return (DataPurgeStatus)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return service.ServiceProxy.GetDataPurgeStatus();
            }, service);
        }

        /// <summary>
        /// Set this to true to have the data purge start automatically with the service.
        /// </summary>
        /// <param name="autoStart"></param>
        public void SetDataPurgeAutoStart(bool autoStart)
        {
            ServiceHelper.ExecServiceMethod(delegate()
            {
                service.ServiceProxy.SetDataPurgeAutoStart(autoStart);
                return;
            }, service);
        }

        /// <summary>
        /// Use this method to delete all test user data (activity version data/activity execution data) in the database
        /// where SoftwareType is auto generated.  Files are optinally deleted from the disk.
        /// </summary>
        /// <param name="softwareType"></param>
        public void DeleteAllUserData_BySoftwareType(string softwareType)
        {
            ServiceHelper.ExecServiceMethod(delegate()
            {
                service.ServiceProxy.DeleteAllUserData_BySoftwareType(softwareType);
                return;
            }, service);
        }

        /// <summary>
        /// Use this method to explicitly recompile a database object (e.g. procedure/view/function). This is used by the
        /// installation update scripts for development purposes.
        /// </summary>
        /// <param name="objectName"></param>
        public void RecompileDatabaseObject(string objectName)
        {
            ServiceHelper.ExecServiceMethod(delegate()
            {
                // Only this call and CheckpointAll pass the session handle; the other admin calls
                // here send no session.
                service.ServiceProxy.RecompileDatabaseObject(objectName, service.SessionHandle, null);
                return;
            }, service);
        }

        /// <summary>
        /// Starts a trace but returns immediately (before completion).
        /// </summary>
        /// <param name="traceXml">The trace xml snippet to use.</param>
        /// <param name="filename">The filename to use for the trace.  Required.</param>
        /// <param name="durationInMinutes">The max duration for the trace.  Can be set to 0.</param>
        /// <param name="maxFileSize">The max size in MB for each log file.  Can be set to 0.</param>
        /// <param name="maxFiles">The max number of files to create.  Can be set to 0.</param>
        /// <returns>The return code from the trace stored procedure.</returns>
        public int StartTrace(string traceXml, string filename, int durationInMinutes, 
            int maxFileSize, int maxFiles)
        {
            return (int)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return (object)service.ServiceProxy.StartTrace(traceXml, filename, durationInMinutes,
                    maxFileSize, maxFiles, null);
            }, service);
        }

        /// <summary>
        /// Gets the list of file paths for all trace files that are currently being written to disk.
        /// </summary>
        /// <param name="baseTraceName">The base trace name used when starting the trace.</param>
        /// <returns></returns>
        public List<string> GetRunningTraceFilepaths(string baseTraceName)
        {
            return (List<string>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return service.ServiceProxy.GetRunningTraceFilepaths(baseTraceName, null);
            }, service);
        }

        /// <summary>
        /// Stops the specified trace.
        /// </summary>
        /// <param name="baseTraceName">The base trace name used when starting the trace.</param>
        public void StopTrace(string baseTraceName)
        {
            ServiceHelper.ExecServiceMethod(delegate()
            {
                service.ServiceProxy.StopTrace(baseTraceName, null);
                return;
            }, service);
        }

        /// <summary>
        /// Runs the CHECKPOINT sql command across all Patterning Metadata database on *this* service instance.
        /// </summary>
        /// <returns></returns>
        public void CheckpointAll()
        {
            ServiceHelper.ExecServiceMethod(delegate()
            {
                service.ServiceProxy.CheckpointAll(service.SessionHandle, null);
                return;
            }, service);
        }

        /// <summary>
        /// Registers the name of a web host application that is using the DataServices. The has the web host keep the DS service alive.
        /// </summary>
        /// <param name="webHostName"/>
        public void RegisterWebHost(string webHostName)
        {
            ServiceHelper.ExecServiceMethod(delegate()
            {
                service.ServiceProxy.RegisterWebHost(webHostName);
                return;
            }, service);
        }

        /// <summary>
        /// Test to see if the client is connected to the WindowsService (or the console app)
        /// </summary>
        /// <returns></returns>
        public bool IsConnectedToWinService()
        {
            // The result is cast straight to bool, so a null return from the helper throws on
            // unboxing.
            return (bool)ServiceHelper.ExecServiceMethodWithReturnVal(delegate()
            {
                return (object)service.ServiceProxy.ConnectedToWinService();
            }, service);
        }
    }
}
