/*
 * Wraps the logging calls of a remote data service: reading event parameters, their definitions
 * and summaries, saving instrument events, importing and exporting event parameter files, and
 * deleting event data. Every remote call goes through ServiceHelper with the shared Service, whose
 * proxy does the work, and each result is cast to DataSet, DataTable, string or int. The public
 * overloads only fill in defaults and funnel into a few core methods. The overloads that take DSID
 * lists first check the service version; on older services they convert the DSIDs to plain long
 * IDs and use the long-ID endpoint instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.DataServices.Types;
using System.Data;

namespace Rendario.DataServices
{
    public class LoggingMethods
    {
        /// <summary>
        /// Shared Service set by the internal constructor. It supplies the proxy, the version, the
        /// session handle and the other method groups used here.
        /// </summary>
        private readonly Service service;

        internal LoggingMethods(Service svc)
        {
            this.service = svc;
        }

        /// <summary>
        /// Core read by numeric parameter IDs. The flag and the three dates go straight to the
        /// proxy, and the trailing argument is always null.
        /// </summary>
        public DataSet GetEventParms(List<long> parmIDs, bool latestOnly, DateTimeOffset asOfDate, DateTimeOffset startDate, DateTimeOffset endDate)
        {
            return (DataSet) ServiceHelper.ExecServiceMethodWithReturnVal(
                () => { return service.ServiceProxy.GetEventParms(parmIDs, latestOnly, asOfDate, startDate, endDate, null); },
                service);
        }

        /// <summary>
        /// Chooses the endpoint by service version. Older services only take numeric IDs, so the
        /// DSIDs are converted and the long-ID overload is used. Newer services receive the DSIDs
        /// directly, with the other options packed into a method-args object.
        /// </summary>
        public DataSet GetEventParms(List<DSID> parmDSIDs, bool latestOnly, DateTimeOffset asOfDate, DateTimeOffset startDate, DateTimeOffset endDate)
        {
            // The version is fetched on every call, so the branch follows whichever server is
            // connected at that moment.
            if (this.service.SystemMethods.GetServiceVersion() < KnownVersion.VersionLegacyDbidSupport)
            {
                // Throws DSException before any remote call if any DSID has a DBID above 1.
                List<long> parmIDs = convertDsidListToIDList(parmDSIDs);
                return GetEventParms(parmIDs, latestOnly, asOfDate, startDate, endDate);
            }
            else
            {
                GetEventParmsByDSIDMethodArgs args = new GetEventParmsByDSIDMethodArgs()
                {
                    LatestOnly = latestOnly,
                    AsOfDate = asOfDate,
                    StartDate = startDate,
                    EndDate = endDate
                };

                return (DataSet)ServiceHelper.ExecServiceMethodWithReturnVal(
                () => { return service.ServiceProxy.GetEventParmsByDSID(parmDSIDs, args); },
                service);
            }
        }

        /// <summary>
        /// The Latest overloads set latestOnly to true and pass DateTimeOffset.MinValue for every
        /// date they do not take. The ByDate overloads set it to false and pass MinValue only for
        /// asOfDate.
        /// </summary>
        public DataSet GetEventParmsLatest(List<long> parmIDs)
        {
            return this.GetEventParms(parmIDs, true, DateTimeOffset.MinValue, DateTimeOffset.MinValue, DateTimeOffset.MinValue);
        }

        public DataSet GetEventParmsLatest(List<DSID> parmDSIDs)
        {
            return this.GetEventParms(parmDSIDs, true, DateTimeOffset.MinValue, DateTimeOffset.MinValue, DateTimeOffset.MinValue);
        }

        public DataSet GetEventParmsLatest(List<long> parmIDs, DateTimeOffset asOfDate)
        {
            return this.GetEventParms(parmIDs, true, asOfDate, DateTimeOffset.MinValue, DateTimeOffset.MinValue);
        }

        public DataSet GetEventParmsLatest(List<DSID> parmDSIDs, DateTimeOffset asOfDate)
        {
            return this.GetEventParms(parmDSIDs, true, asOfDate, DateTimeOffset.MinValue, DateTimeOffset.MinValue);
        }

        public DataSet GetEventParmsByDate(List<long> parmIDs, DateTimeOffset startDate, DateTimeOffset endDate)
        {
            return this.GetEventParms(parmIDs, false, DateTimeOffset.MinValue, startDate, endDate);
        }

        public DataSet GetEventParmsByDate(List<DSID> parmDSIDs, DateTimeOffset startDate, DateTimeOffset endDate)
        {
            return this.GetEventParms(parmDSIDs, false, DateTimeOffset.MinValue, startDate, endDate);
        }

        /// <summary>
        /// Returns the definitions table for one instrument; the DSID goes to the proxy as given.
        /// </summary>
        public DataTable GetEventParmsDefinitions(DSID instrumentID)
        {
            return (DataTable) ServiceHelper.ExecServiceMethodWithReturnVal(() =>
            {
                return service.ServiceProxy.GetEventParmsDefinitions(instrumentID, null);
            }, service);
        }

        /// <summary>
        /// Summary by numeric IDs; this is the summary counterpart of the long-ID GetEventParms
        /// overload.
        /// </summary>
        public DataTable GetEventParmsSummary(List<long> parmIDs)
        {
            return (DataTable) ServiceHelper.ExecServiceMethodWithReturnVal(() =>
            {
                return service.ServiceProxy.GetEventParmsSummary(parmIDs, null);
            }, service);
        }

        /// <summary>
        /// Uses the same version switch as the DSID GetEventParms overload, reading the version
        /// from the ServiceVersion property.
        /// </summary>
        public DataTable GetEventParmsSummary(List<DSID> parmDSIDs)
        {
            if (this.service.ServiceVersion < KnownVersion.VersionLegacyDbidSupport)
            {
                List<long> parmIDs = convertDsidListToIDList(parmDSIDs);
                return GetEventParmsSummary(parmIDs);
            }
            else
            {
                return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                {
                    return service.ServiceProxy.GetEventParmsSummaryByDSID(parmDSIDs, null);
                }, service);
            }
        }

        /// <summary>
        /// Maps DSIDs to their IntValue, keeping list order. Empty input gives an empty list, and a
        /// null list throws NullReferenceException from the foreach. Example: DSIDs with DBID 0 and
        /// 1 and IntValues 5 and 9 become [5, 9]. A DSID with DBID 2 throws DSException naming the
        /// minimum server version, and no partial list is returned.
        /// </summary>
        private List<long> convertDsidListToIDList(List<DSID> dsidList)
        {
            List<long> parmIDs = new List<long>();
            foreach (DSID item in dsidList)
            {
                // Only DBID values up to 1 pass; any higher one aborts the whole conversion.
                if (item.DBID > 1)
                    throw new DSException(string.Format("Not Supported, Server version must be at least {0}", KnownVersion.VersionLegacyDbidSupport));

                parmIDs.Add(item.IntValue);
            }
            return parmIDs;
        }

        /// <summary>
        /// Returns one table of event parameters for the given activity execution DSID.
        /// </summary>
        public DataTable GetEventParms_ByActivityExecutionID(DSID activityExecutionID)
        {
            return (DataTable) ServiceHelper.ExecServiceMethodWithReturnVal(() =>
            {
                return service.ServiceProxy.GetEventParms_ByActivityExecutionID(activityExecutionID, null);
            }, service);
        }

        /// <summary>
        /// Sends the string unchanged to the proxy with a null final argument and makes no local
        /// checks. The typed overloads below validate first.
        /// </summary>
        public void SaveEvents(string events)
        {
            ServiceHelper.ExecServiceMethod(() =>
            {
                this.service.ServiceProxy.SaveEvents(events, null);
            }, service);
        }

        /// <summary>
        /// Core typed save. It validates before any remote call, then sends the session handle that
        /// SessionMethods.BeginSession stored on the shared Service. skipUnknownParameters travels
        /// as SkipUnknownProperties in the method args.
        /// </summary>
        public void SaveEvents(InstrumentEvents events, bool skipUnknownParameters)
        {
            // A null events object fails here with NullReferenceException rather than
            // ArgumentException.
            if (DSID.IsNullOrEmpty(events.InstrumentID))
                throw new ArgumentException("Events must have InstrumentID property set.");
            // An empty Events collection is rejected, so no empty save reaches the service.
            if (events.Events.Count < 1)
                throw new ArgumentException("Events collection must have at least one Event to save.");

            SaveInstrumentEventsMethodArgs args = new SaveInstrumentEventsMethodArgs()
            {
                SkipUnknownProperties = skipUnknownParameters
            };

            ServiceHelper.ExecServiceMethod(() =>
            {
                this.service.ServiceProxy.SaveInstrumentEvents(events, this.service.SessionHandle, args);
            }, service);            
        }

        /// <summary>
        /// Defaults skipUnknownParameters to false.
        /// </summary>
        public void SaveEvents(InstrumentEvents events)
        {
            this.SaveEvents(events, false);            
        }

        /// <summary>
        /// Wraps one event in a new InstrumentEvents and routes it through the typed SaveEvents, so
        /// that method's checks and session handle apply as well.
        /// </summary>
        public void SaveEvent(InstrumentEvent instrumentEvent, DSID instrumentID, DSID activityExecutionID, bool skipUnknownParameters)
        {
            if (instrumentEvent == null)
            {
                throw new ArgumentNullException("instrumentEvent");
            }
            if (DSID.IsNullOrEmpty(instrumentID))
            {
                throw new ArgumentNullException("instrumentID", "Instrument ID must be a valid DSID.");
            }
            // A null activity execution ID is allowed; only a non-null DSID that is empty is
            // rejected.
            if (activityExecutionID != null && DSID.IsNullOrEmpty(activityExecutionID))
            {
                throw new ArgumentException("activityExecutionID was provided but is not valid. Activity Execution must be saved before this call.", "activityExecutionID");
            }

            InstrumentEvents events = new InstrumentEvents()
            {
                ActivityExecutionID = activityExecutionID,
                InstrumentID = instrumentID,
            };

            events.Events.Add(instrumentEvent);
            this.SaveEvents(events, skipUnknownParameters);
        }

        public void SaveEvent(InstrumentEvent instrumentEvent, DSID instrumentID, DSID activityExecutionID)
        {
            this.SaveEvent(instrumentEvent, instrumentID, activityExecutionID, false);
        }

        /// <summary>
        /// Shortest form: it passes no activity execution, and skipUnknownParameters defaults to
        /// false.
        /// </summary>
        public void SaveEvent(InstrumentEvent instrumentEvent, DSID instrumentID)
        {
            this.SaveEvent(instrumentEvent, instrumentID, null);
        }

        /// <summary>
        /// Defaults deleteWorkingCopy to true, and the next overload then defaults instrument to
        /// null.
        /// </summary>
        public void ImportEventParms(string importFilePath)
        {
            this.ImportEventParms(importFilePath, true);
        }

        public void ImportEventParms(string importFilePath, bool deleteWorkingCopy)
        {
            this.ImportEventParms(importFilePath, deleteWorkingCopy, null);
        }

        /// <summary>
        /// Allows the import only for a path that GetFileProtocolType classifies as UNC, or for any
        /// path when service.IsLocal is true. Every other pairing throws NotImplementedException
        /// before the service is contacted. The proxy receives a newly created SessionHandle, not
        /// the one stored on Service.
        /// </summary>
        public void ImportEventParms(string importFilePath, bool deleteWorkingCopy, Instrument instrument)
        {
            if ((DsFile.GetFileProtocolType(importFilePath) == FileProtocolType.UNC) || service.IsLocal)
            {
                ImportEventParmsMethodArgs args = new ImportEventParmsMethodArgs()
                {
                    DeleteWorkingCopy = deleteWorkingCopy,
                    Instrument = instrument
                };

                SessionHandle sessionHandle = new Types.SessionHandle();

                ServiceHelper.ExecServiceMethod(() =>
                {
                    this.service.ServiceProxy.ImportEventParms(importFilePath, sessionHandle, args);
                }, service);
            }
            else
            {
                throw new NotImplementedException("Service must be local when importing a local file path.");
            }
        }

        /// <summary>
        /// The export overloads differ only in which of instrument, parameter IDs and dates they
        /// supply. A missing instrument or ID list reaches ExportEventParms as null, and unused
        /// dates as DateTimeOffset.MinValue. The latestOnly flag follows the Latest/ByDate naming,
        /// as in the read overloads.
        /// </summary>
        public string ExportEventParmsLatest(DSID instrumentID, List<long> parmIDs, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(instrumentID, parmIDs, true, DateTimeOffset.MinValue, DateTimeOffset.MinValue, DateTimeOffset.MinValue, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsLatest(DSID instrumentID, List<long> parmIDs, DateTimeOffset asOfDate, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(instrumentID, parmIDs, true, asOfDate, DateTimeOffset.MinValue, DateTimeOffset.MinValue, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsByDate(DSID instrumentID, List<long> parmIDs, DateTimeOffset startDate, DateTimeOffset endDate, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(instrumentID, parmIDs, false, DateTimeOffset.MinValue, startDate, endDate, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsLatest(List<long> parmIDs, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(null, parmIDs, true, DateTimeOffset.MinValue, DateTimeOffset.MinValue, DateTimeOffset.MinValue, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsLatest(List<long> parmIDs, DateTimeOffset asOfDate, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(null, parmIDs, true, asOfDate, DateTimeOffset.MinValue, DateTimeOffset.MinValue, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsByDate(List<long> parmIDs, DateTimeOffset startDate, DateTimeOffset endDate, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(null, parmIDs, false, DateTimeOffset.MinValue, startDate, endDate, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsLatest(DSID instrumentID, string exportFilePath, string fileName, ref DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(instrumentID, null, true, DateTimeOffset.MinValue, DateTimeOffset.MinValue, DateTimeOffset.MinValue, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsLatest(DSID instrumentID, DateTimeOffset asOfDate, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(instrumentID, null, true, asOfDate, DateTimeOffset.MinValue, DateTimeOffset.MinValue, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsByDate(DSID instrumentID, DateTimeOffset startDate, DateTimeOffset endDate, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(instrumentID, null, false, DateTimeOffset.MinValue, startDate, endDate, exportFilePath, fileName, dsPackageInfo);
        }

        /// <summary>
        /// Passes neither an instrument nor parameter IDs, so both are null in the method args.
        /// </summary>
        public string ExportEventParmsLatest(string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(null, null, true, DateTimeOffset.MinValue, DateTimeOffset.MinValue, DateTimeOffset.MinValue, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsLatest(DateTimeOffset asOfDate, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(null, null, true, asOfDate, DateTimeOffset.MinValue, DateTimeOffset.MinValue, exportFilePath, fileName, dsPackageInfo);
        }

        public string ExportEventParmsByDate(DateTimeOffset startDate, DateTimeOffset endDate, string exportFilePath, string fileName, DSPackageInfo dsPackageInfo)
        {
            return ExportEventParms(null, null, false, DateTimeOffset.MinValue, startDate, endDate, exportFilePath, fileName, dsPackageInfo);
        }

        /// <summary>
        /// Core export. It packs every filter, the target path and the file name into one args
        /// object, makes sure package info is available, then calls the version 2 export and
        /// returns its string result.
        /// </summary>
        public string ExportEventParms(DSID instrumentID, List<long> parmIDs, bool latestOnly, DateTimeOffset asOfDate, DateTimeOffset startDate, DateTimeOffset endDate, string exportPath, string fileName, DSPackageInfo dsPackageInfo)
        {
            GetEventParmsMethodArgs methodArgs = new GetEventParmsMethodArgs
            {
                InstrumentID = instrumentID,
                ParmIDs = parmIDs,
                LatestOnly = latestOnly,
                AsOfDate = asOfDate,
                StartDate = startDate,
                EndDate = endDate,
                ExportPath = exportPath,
                FileName = fileName
            };

            // Package info supplied by the caller is used as is; only a null value triggers the
            // lookup of the InstrumentEvents package info.
            try
            {
                //This try-catch is used for supporting legacy services, older versions of DS do not have GetDSPackageInfo() method
                if (dsPackageInfo == null)
                {
                    dsPackageInfo = this.service.DSEnvironmentMethods.GetDSPackageInfo(DSPackageContentInfo.DSPackageContentType.InstrumentEvents);
                }
            }
            catch
            {
                // Any failure of the lookup is swallowed, and the export continues with null
                // package info.
                dsPackageInfo = null;
            }

            return (string) ServiceHelper.ExecServiceMethodWithReturnVal(() =>
            {
                return service.ServiceProxy.ExportEventParms_v2(dsPackageInfo, methodArgs);
            }, service);
        }

        /// <summary>
        /// Returns the integer that the proxy reports for deleting the parameter type with this ID.
        /// </summary>
        public int DeleteEventParmType(long parmTypeID)
        {
            return (int) ServiceHelper.ExecServiceMethodWithReturnVal(() =>
            {
                return service.ServiceProxy.DeleteEventParmType(parmTypeID);
            }, service);
        }

        /// <summary>
        /// Takes no filter: the proxy call gets only a null argument, and its integer result is
        /// returned.
        /// </summary>
        public int DeleteAllInstrumentEventsAndConfigs()
        {
            return (int) ServiceHelper.ExecServiceMethodWithReturnVal(() =>
            {
                return service.ServiceProxy.DeleteAllInstrumentEventsAndConfigs(null);
            }, service);
        }
    }
}
