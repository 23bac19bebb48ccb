/*
 * Client-side service modules, each holding the Service it was built with and forwarding calls to
 * that service's ServiceProxy through ServiceHelper.ExecServiceMethod or
 * ExecServiceMethodWithReturnVal, casting any returned object to the expected type. Most public
 * overloads only fill defaults and chain into a single core method, which checks arguments locally
 * and throws DSArgumentException before the service is contacted. DSEnvironmentMethods first
 * gathers computer and client facts locally, collecting each failure instead of throwing. If the
 * service is connectable, it then sends the package to the server and adopts the instance the
 * server returns. MetadataMethods writes server-assigned ids back onto the caller's objects and
 * can delete cached metadata files on disk before asking the service to remove the record.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Rendario.DataServices.Types;
using QueryTypes = Rendario.DataServices.Types.QueryTypes;
using System.ServiceModel;
using System.Collections.Generic;
using System.Reflection;
 
namespace Rendario.DataServices {
	// Service module: AlarmMethods
	public class AlarmMethods {
		/// <summary>
		/// Shared Service whose ServiceProxy every call below goes through; assigned once by the
		/// internal constructor, so instances are created only from inside this assembly.
		/// </summary>
		private readonly Service _service;
		
		internal AlarmMethods(Service svc) {
			_service = svc;
		}

		/// <summary>
		/// Core of every alarm query overload: Validate runs before the delegate is built, so
		/// invalid arguments throw without a service round trip. The untyped return value is cast
		/// to DataTable.
		/// </summary>
		internal DataTable GetErrorNotifications(GetErrorNotificationsMethodArgs args) {
			args.Validate();
			return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(delegate {
				return _service.ServiceProxy.GetErrorNotifications(args);
			},  _service);
			
		}
		/// <summary>
		/// Date-range form: sets StartDate and EndDate and leaves DaysBeforeLatest unset. This is
		/// the method all other ByDate overloads end in, so changes here affect all four.
		/// </summary>
		public DataTable GetErrorNotificationsByDate(List<DSID> instrumentIDs, DateTimeOffset startDate, 
			DateTimeOffset endDate, List<int> errorDefinitionIDs, int? topN, int? skipN) {
			return GetErrorNotifications(new GetErrorNotificationsMethodArgs(){ InstrumentIDs = instrumentIDs, StartDate = startDate, EndDate = endDate, ErrorDefinitionIDs = errorDefinitionIDs, TopN = topN, SkipN = skipN});
		}
		
		/// <summary>
		/// Passes null for both topN and skipN, leaving paging unset on the args object.
		/// </summary>
		public DataTable GetErrorNotificationsByDate(List<DSID> instrumentIDs, DateTimeOffset startDate, 
			DateTimeOffset endDate, List<int> errorDefinitionIDs) {
			return GetErrorNotificationsByDate(instrumentIDs, startDate, endDate, errorDefinitionIDs, null, null);
		}
		
		/// <summary>
		/// Passes null for the instrument list and keeps paging.
		/// </summary>
		public DataTable GetErrorNotificationsByDate(DateTimeOffset startDate, 
			DateTimeOffset endDate, List<int> errorDefinitionIDs, int? topN, int? skipN) {
			return GetErrorNotificationsByDate(null, startDate, endDate, errorDefinitionIDs, topN, skipN);
		}
		
		public DataTable GetErrorNotificationsByDate(DateTimeOffset startDate, DateTimeOffset endDate, List<int> errorDefinitionIDs) {
			return GetErrorNotificationsByDate(null, startDate, endDate, errorDefinitionIDs, null, null);
		}
		
		/// <summary>
		/// Relative form: sets DaysBeforeLatest and leaves StartDate and EndDate at the defaults of
		/// the args type. This is where all four Latest overloads end up.
		/// </summary>
		public DataTable GetErrorNotificationsLatest(List<DSID> instrumentIDs, int? days, 
			List<int> errorDefinitionIDs, int? topN, int? skipN) {
			return GetErrorNotifications(new GetErrorNotificationsMethodArgs(){ InstrumentIDs = instrumentIDs, DaysBeforeLatest = days, ErrorDefinitionIDs = errorDefinitionIDs, TopN = topN, SkipN = skipN});
		}
		
		public DataTable GetErrorNotificationsLatest(List<DSID> instrumentIDs, int? days, List<int> errorDefinitionIDs) {
			return GetErrorNotificationsLatest(instrumentIDs, days, errorDefinitionIDs, null, null );
		}

		public DataTable GetErrorNotificationsLatest(int? days, List<int> errorDefinitionIDs, int? topN, int? skipN) {
			return GetErrorNotificationsLatest(null, days, errorDefinitionIDs, topN, skipN);
		}
		
		public DataTable GetErrorNotificationsLatest(int? days, List<int> errorDefinitionIDs) {
			return GetErrorNotificationsLatest(null, days, errorDefinitionIDs, null, null);
		}
		
		/// <summary>
		/// Rejects null and empty lists locally with DSArgumentException, so the proxy is only
		/// called with at least one notification.
		/// </summary>
		public void SaveErrorNotifications(List<ErrorNotification> errorNotifications) {
			if (errorNotifications == null || errorNotifications.Count == 0) {
				throw new DSArgumentException("No Notifications found to save");
			}
			ServiceHelper.ExecServiceMethod(delegate {
				_service.ServiceProxy.SaveErrorNotifications(errorNotifications);
			}, _service);
		}

		/// <summary>
		/// Returns the error configuration as a string, cast from the untyped result;
		/// SaveErrorConfig below sends a string back the same way.
		/// </summary>
		public string GetErrorConfig() {
			return (string)ServiceHelper.ExecServiceMethodWithReturnVal(delegate {
				return _service.ServiceProxy.GetErrorConfig();
			}, _service);
		}

		public void SaveErrorConfig(string xmlConfig) {
			ServiceHelper.ExecServiceMethod(delegate {
				_service.ServiceProxy.SaveErrorConfig(xmlConfig);
			}, _service);
		}

		/// <summary>
		/// retainDays is forwarded unchecked; zero or negative values are left to the service to
		/// interpret.
		/// </summary>
		internal void DeleteAlarms(Int32 retainDays) {
			ServiceHelper.ExecServiceMethod(delegate {
				_service.ServiceProxy.DeleteAlarms(retainDays);
			}, _service);
		}

		internal void DeleteAllAlarmsAndConfig() {
			ServiceHelper.ExecServiceMethod(delegate {
				_service.ServiceProxy.DeleteAllAlarmsAndConfig();
			}, _service);
		}
		
		
		/// <summary>
		/// Uses the service's own SessionHandle and sends null method arguments; the result is cast
		/// to DataOperationActivityExecution.
		/// </summary>
		public DataOperationActivityExecution ImportUecDatabase() {
			return (DataOperationActivityExecution)ServiceHelper.ExecServiceMethodWithReturnVal(delegate {
				return _service.ServiceProxy.ImportUecDatabase(_service.SessionHandle, null);
			}, _service);

		}
	}
	// Service module: DataExportMethods
	public class DataExportMethods {
		/// <summary>
		/// Service used for all export calls; set only in the internal constructor.
		/// </summary>
		private readonly Service service;
		
		internal DataExportMethods(Service svc) {
			service = svc;
		}
		
		public System.Data.DataSet GetExportData(System.Collections.Generic.List<DataExport> exportItems)
			
		{
			// The list is handed over as given, with null as the second proxy argument; the result
			// is cast to DataSet.
			return (DataSet)ServiceHelper.ExecServiceMethodWithReturnVal(delegate {
			    return service.ServiceProxy.GetExportData(exportItems, null);
			}, service);
		}
		

		public string GetExportFile(DSPackageInfo dsPackageInfo, System.Collections.Generic.List<DataExport> dsExportList, 
			string exportPath, string exportFileName, MethodArgs methodArgs) {
			return (String)ServiceHelper.ExecServiceMethodWithReturnVal(delegate {
			    return service.ServiceProxy.GetExportFile(dsPackageInfo, dsExportList, 
			    	exportPath, exportFileName, null);
			}, service);
		}

		public DataTable GetToolReadinessFailures(DateTimeOffset start, DateTimeOffset end, string dbids) {
			// dbids is passed through as one string, without parsing or splitting here.
			return (DataTable)ServiceHelper.ExecServiceMethodWithReturnVal(delegate {
				return service.ServiceProxy.GetToolReadinessFailures(start, end, dbids, null);
			}, service);
		}
	}
	// Service module: DSEnvironmentMethods
	public class DSEnvironmentMethods {
		private readonly Service service;
		
		internal DSEnvironmentMethods(Service svc) {
			service = svc;
		}
		
		/// <summary>
		/// Gathers DSPackageInfo data even if connectivity to service is not available. To update a specific 
		/// DSPackageInfo instance that may be reused, use UpdateDSPackageInfo(ref Types.DSPackageInfo).
		/// </summary>		
		public Types.DSPackageInfo GetDSPackageInfo()
		{
			// Exceptions gathered along the way are discarded; use the out overload to inspect
			// what failed.
			List<Exception> exceptions;
			return GetDSPackageInfo(out exceptions);
		}
		
		/// <summary>
		/// Gathers DSPackageInfo data even if connectivity to service is not available. To update a specific 
		/// DSPackageInfo instance that may be reused, use UpdateDSPackageInfo(ref Types.DSPackageInfo).
		/// </summary>		
		public Types.DSPackageInfo GetDSPackageInfo(out List<Exception> exceptions)
		{
			// A fresh instance is created here so the ref update always starts from an empty
			// package rather than a caller's object.
			Types.DSPackageInfo dsPackageInfo = new Types.DSPackageInfo();
			UpdateDSPackageInfo(ref dsPackageInfo, out exceptions);
			return dsPackageInfo;
		}

		/// <summary>
		/// Gathers DSPackageInfo data even if connectivity to service is not available. To update a specific 
		/// DSPackageInfo instance that may be reused, use UpdateDSPackageInfo(ref Types.DSPackageInfo).
		/// </summary>		
		public Types.DSPackageInfo GetDSPackageInfo(Types.DSPackageContentInfo.DSPackageContentType dsPackageContentType)
		{
			List<Exception> exceptions;
			return GetDSPackageInfo(dsPackageContentType, out exceptions);
		}
		
		/// <summary>
		/// Gathers DSPackageInfo data even if connectivity to service is not available. To update a specific 
		/// DSPackageInfo instance that may be reused, use UpdateDSPackageInfo(ref Types.DSPackageInfo).
		/// </summary>		
		public Types.DSPackageInfo GetDSPackageInfo(Types.DSPackageContentInfo.DSPackageContentType dsPackageContentType, out List<Exception> exceptions)
		{
			// Same as the parameterless form, except that the content type is set before any data
			// is gathered.
			Types.DSPackageInfo dsPackageInfo = new Types.DSPackageInfo();
			UpdateDSPackageInfo(ref dsPackageInfo, dsPackageContentType, out exceptions);
			return dsPackageInfo;
		}
		
		public Types.ServerInfo GetDSServerInfo() {
			// Unlike the package methods, this goes straight to the service, so a service failure
			// reaches the caller.
			return (ServerInfo)ServiceHelper.ExecServiceMethodWithReturnVal(delegate {
				return service.ServiceProxy.GetDSServerInfo(null);
			}, service);
			
		}
		
		public void UpdateDSPackageInfo(ref Types.DSPackageInfo dsPackageInfo, Types.DSPackageContentInfo.DSPackageContentType dsPackageContentType) {
			List<Exception> exceptions;
			UpdateDSPackageInfo(ref dsPackageInfo, dsPackageContentType, out exceptions);
		}
		
		public void UpdateDSPackageInfo(ref Types.DSPackageInfo dsPackageInfo, Types.DSPackageContentInfo.DSPackageContentType dsPackageContentType, out List<Exception> exceptions) {
			// The content type is written before gathering, so the server-side fill sees the
			// requested type. dsPackageInfo is dereferenced here, so it must already be non-null,
			// unlike in the overload it calls.
			dsPackageInfo.DSPackageContent.Type = dsPackageContentType;
			UpdateDSPackageInfo(ref dsPackageInfo, out exceptions);
		}
		
		/// <summary>
		/// Updates specified DSPackageInfo with computer, client and server data.
		/// Exceptions thrown during any data retrieval are collected instead of being rethrown.
		/// Uses default DSPackageContent setting.
		/// </summary>		
		public void UpdateDSPackageInfo(ref Types.DSPackageInfo dsPackageInfo)
		{
			List<Exception> exceptions;
			UpdateDSPackageInfo(ref dsPackageInfo, out exceptions);
		}

		/// <summary>
		/// Updates specified DSPackageInfo with computer, client and server data.
		/// Exceptions thrown during any data retrieval are collected in the exceptions list instead of being rethrown.
		/// Uses default DSPackageContent setting.
		/// </summary>		
		public void UpdateDSPackageInfo(ref Types.DSPackageInfo dsPackageInfo, out List<Exception> exceptions)
		{
			// exceptions is always a new, non-null list on return, even when nothing failed.
			exceptions = new List<Exception>();
			if (dsPackageInfo == null)
			{
				// A null reference from the caller is replaced, and the new object reaches the
				// caller through ref.
				dsPackageInfo = new Types.DSPackageInfo();
			}	
			// Local data is gathered before checking connectivity, so an offline caller still gets
			// computer and client details.
			TryGetComputerInfo(dsPackageInfo, ref exceptions);
			TryGetClientInfo(dsPackageInfo, ref exceptions);
			if (service.IsConnectable)
			{				
				// A ref parameter cannot be captured in a lambda, so it is copied into a local for
				// the closure.
				Types.DSPackageInfo info = dsPackageInfo;
				// This call is not wrapped in try, so a failure here propagates to the caller even
				// though local failures are collected.
				Types.UpdateDSPackageInfoReturnVals returnVals = (Types.UpdateDSPackageInfoReturnVals)ServiceHelper.ExecServiceMethodWithReturnVal(()=>service.ServiceProxy.UpdateDSPackageInfo_v2(info, null), service);
				// The caller's variable is pointed at the server-returned instance. Any other
				// reference to the original object keeps only the locally gathered values.
				dsPackageInfo = returnVals.DsPackageInfo;
				// Server-reported exceptions are appended after the local ones, so the list is
				// ordered as computer, then client, then server.
				exceptions.AddRange(returnVals.Exceptions);				
			}
		}
		
		/// <summary>
		/// Each property gets its own try block, so one failing probe records its exception and the
		/// rest still run. Exceptions are added in the order the properties are probed.
		/// </summary>
		private void TryGetComputerInfo(Types.DSPackageInfo dsPackageInfo, ref List<Exception> exceptions)
		{
			// Both callers pass a list, but a null one is replaced so Add below cannot fail.
			if(exceptions == null)
			{
				exceptions = new List<Exception>();
			}
			try 
			{
				dsPackageInfo.Client.Computer.NetworkName = SystemInfoHelper.GetSystemName();
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				dsPackageInfo.Client.Computer.OSVersion = SystemInfoHelper.GetOSInfo();
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				// Formatted with DSCultureInfo so the architecture string does not vary with the
				// machine's culture.
				dsPackageInfo.Client.Computer.OSArchitecture = SystemInfoHelper.GetOSArchitecture().ToString(DSConstants.DSCultureInfo);
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				dsPackageInfo.Client.Computer.Processors = Environment.ProcessorCount;
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				dsPackageInfo.Client.Computer.PhysicalMemoryMb= SystemInfoHelper.GetPhysicalMemeorySizeinMB();
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				dsPackageInfo.Client.Computer.IPAddress = SystemInfoHelper.GetIPAddress();
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				dsPackageInfo.Client.Computer.ProcessorID = SystemInfoHelper.GetProcessorID();
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				dsPackageInfo.Client.Computer.MACAddress = SystemInfoHelper.GetMACAddress();
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
		}
		
		/// <summary>
		/// Fills application, software, DSAL and connection details, using the same per-property
		/// try pattern as the computer probe.
		/// </summary>
		private void TryGetClientInfo(Types.DSPackageInfo dsPackageInfo, ref List<Exception> exceptions)
		{
			if(exceptions == null)
			{
				exceptions = new List<Exception>();
			}
			try 
			{
				// GetEntryAssembly returns null when there is no managed entry point, for example
				// under an unmanaged host; the calling assembly is used then.
				Assembly assem = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
				dsPackageInfo.Client.ApplicationFilePath = assem.Location;
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				// Reads the path set by the previous step. If that step failed, the path may be
				// unset and this step records a second exception.
				dsPackageInfo.Client.ApplicationVersion = FileVersionInfo.GetVersionInfo(dsPackageInfo.Client.ApplicationFilePath).ProductVersion;
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				dsPackageInfo.Client.SoftwareType = DSSettingsConfigSection.Instance.SoftwareType;
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				dsPackageInfo.Client.Version = DSSettingsConfigSection.Instance.SoftwareVersion;
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			try 
			{
				string dsalVersion = SystemInfoHelper.GetDSALVersion();
				// Empty results are skipped without an error. A malformed string makes the Version
				// constructor throw, and that exception is collected.
				if(!String.IsNullOrEmpty(dsalVersion))
				{
					dsPackageInfo.Client.DSALVersion = new Version(dsalVersion);
				}
			}
			catch (Exception e)
			{
				exceptions.Add(e);
			}
			// Connection details come only from a non-null service; otherwise they are left as
			// they were.
			if(service != null)
			{

                try
                {
                    dsPackageInfo.Client.ServerConnection.AvailableProtocols = service.Protocols;
                }
                catch (Exception e)
                {
                    exceptions.Add(e);
                }
                try
                {
                    // The protocol in use is stored as a parsed connection type; a parse failure
                    // is collected like any other.
                    dsPackageInfo.Client.ServerConnection.UsedProtocolServerConnectionType = ServerConnectionInfo.ParseConnectionType(service.UsedProtocol);
                }
                catch (Exception e)
                {
                    exceptions.Add(e);
                }
			          
              }
		}
	}
	// Service module: ImportDsPackageMethods
	public class ImportDsPackageMethods {
		/// <summary>
		/// Service used for imports; set only in the internal constructor.
		/// </summary>
		private readonly Service service;
		
		internal ImportDsPackageMethods(Service svc) {
			service = svc;
		}
		
		
		public void ImportDsPackage(string filePath)
		{
			// Defaults deleteWorkingCopy to true.
			ImportDsPackage(filePath, true);
		}
		
		public void ImportDsPackage(string filePath, bool deleteWorkingCopy)
		{
			// The import runs when the path's protocol type is UNC or the service is local; any
			// other combination throws NotImplementedException without calling the service.
			bool isFileLocal = DsFile.GetFileProtocolType(filePath) == FileProtocolType.UNC;
			if (isFileLocal || service.IsLocal)
			{
				ImportDsPackageMethodArgs args = new ImportDsPackageMethodArgs() { DeleteWorkingCopy = deleteWorkingCopy };
				// A new SessionHandle is created for each import instead of reusing the service's
				// SessionHandle as other modules do.
				SessionHandle session = new SessionHandle();
				ServiceHelper.ExecServiceMethod(delegate
				{
					service.ServiceProxy.ImportDsPackage(filePath, session, args);
				}, service);
			}
			else
			{
                throw new NotImplementedException("Service must be local when importing a local file path.");
			}
		}
		
		/// <summary>
		/// Defaults deleteWorkingCopy to true.
		/// </summary>
		public void ImportAlarms(string importFilePath)
		{
			ImportAlarms(importFilePath, true);
		}
		
		
		/// <summary>
		/// Sends the file through the same ImportDsPackage proxy call with the same arguments and
		/// path check as ImportDsPackage.
		/// </summary>
		public void ImportAlarms(string importFilePath, bool deleteWorkingCopy)
		{
			bool isFileLocal = DsFile.GetFileProtocolType(importFilePath) == FileProtocolType.UNC;
			if(isFileLocal || service.IsLocal) 
			{
				ImportDsPackageMethodArgs args = new ImportDsPackageMethodArgs () { DeleteWorkingCopy = deleteWorkingCopy};
				SessionHandle session = new SessionHandle();
				ServiceHelper.ExecServiceMethod(delegate {
					service.ServiceProxy.ImportDsPackage(importFilePath, session, args);
				}, service);
			}
			else
			{
                throw new NotImplementedException("Service must be local when importing a local file path.");
			}
		}
	}
	// Service module: InstrumentDiagnosticMethods
	public class InstrumentDiagnosticMethods {
		/// <summary>
		/// Service used for diagnostics calls and for its ActivityMethods and QueryMethods modules;
		/// set only in the internal constructor.
		/// </summary>
		private readonly Service _service;
		
		internal InstrumentDiagnosticMethods(Service svc) {
			_service = svc;
		}
		
		public void SaveDiagnosticSettings(DiagnosticSettingCollection diagnosticSettings) {
			// Null or empty collections are rejected locally before any service call.
			if (diagnosticSettings == null || diagnosticSettings.Count == 0) {
				throw new DSArgumentException("No settings found to save");
			}
			ServiceHelper.ExecServiceMethod(delegate {
				_service.ServiceProxy.SaveInstrumentDiagnosticSettings(diagnosticSettings, _service.SessionHandle, null);
			}, _service);
		}
		
		/// <summary>
		/// The activity is saved first so it has a DSID, and that DSID is then used to look up a
		/// version. An existing version is returned as is; otherwise a new version parented to the
		/// activity is saved and returned. The activity save happens on every call, including when
		/// a version already exists.
		/// </summary>
		public ActivityVersion SaveDiagnosticUseCase(SoftwareType softwareScope, string uniqueName) {
			#pragma warning disable 618
			var activity = new Types.Activity() {
				ApplicationScope = softwareScope,
				UniqueName = uniqueName,
				ReportingRole = ActivityReportingRole.DiagnosticUseCase
			};
			#pragma warning restore 618
			_service.ActivityMethods.SaveActivity(activity);
			var existingActivityVersion = _service.ActivityMethods.GetActivityVersion(activity.DSID);
			if(existingActivityVersion != null) {
				return existingActivityVersion;
			}
			var newActivityVersion = new ActivityVersion() {
				ParentActivity = activity
			};
			_service.ActivityMethods.SaveActivityVersion(newActivityVersion);
			return newActivityVersion;
		}
		
		public Types.DiagnosticModule SaveDiagnosticModule(SoftwareType softwareScope, string activityUniqueName, Types.DiagnosticModule moduleActivityVersion) {
			string validationMessage;
			// Validation runs before anything is saved, so an invalid module leaves no activity
			// behind; the details follow a newline in the message.
			if (!moduleActivityVersion.IsValid(out validationMessage)) {
				throw new DSArgumentException(string.Format("DiagnosticModule is not valid. Details:{0}{1}", Environment.NewLine, validationMessage));
			}
			#pragma warning disable 618
			Types.Activity activity = new Types.Activity() {
				ApplicationScope = softwareScope,
				UniqueName = activityUniqueName,
				ReportingRole = ActivityReportingRole.DiagnosticModule
			};
			#pragma warning restore 618
			// Order matters: the activity is saved before it is set as parent, and the version is
			// saved before its DSID is copied to the settings. Reversing these steps would copy an
			// unassigned id.
			_service.ActivityMethods.SaveActivity(activity);
			moduleActivityVersion.ParentActivity = activity;
			_service.ActivityMethods.SaveActivityVersion(moduleActivityVersion);
			// Settings are updated in memory only; nothing here saves them.
			foreach(var setting in moduleActivityVersion.DiagnosticSettings) {
				setting.ModuleActivityVersionID = moduleActivityVersion.DSID;
			}
			return moduleActivityVersion;
		}
		
		// convenience overload
		public Types.DiagnosticModule SaveDiagnosticModule(SoftwareType softwareScope, string activityUniqueName, Types.DiagnosticModule moduleActivityVersion, DSID instrumentID) {
			// The instrument ID is set before the core overload validates the module, so
			// validation sees it.
			moduleActivityVersion.SetInstrumentID(instrumentID);
			return SaveDiagnosticModule(softwareScope, activityUniqueName, moduleActivityVersion);
		}
		
		public List<ActivityVersion> GetDiagnosticUseCases(SoftwareType softwareScope) {
			// Two Equal arguments are added, activity type and application scope, and the search
			// runs through QueryMethods.
			var query = new Query(QueryTypes.QueryType.SearchActivityVersions);
			#pragma warning disable 618
			query.AddArgument(QueryTypes.SearchActivityVersionsQueryParameters.ActivityTypeID,
			                  QueryTypes.Operator.Equal,
			                  (int)ActivityType.DiagnosticUseCase);
			#pragma warning restore 618
			query.AddArgument(QueryTypes.SearchActivityVersionsQueryParameters.ApplicationScopeID,
			                  QueryTypes.Operator.Equal,
			                  (int)softwareScope);
			return _service.QueryMethods.SearchActivityVersions(query);
		}
		
		public List<Types.DiagnosticModule> GetDiagnosticModulesForUseCase(DSID useCaseID) {
			return (List<Types.DiagnosticModule>)ServiceHelper.ExecServiceMethodWithReturnVal(delegate {
				return _service.ServiceProxy.GetDiagnosticModulesForUseCase(useCaseID, _service.SessionHandle, null);
			}, _service);
		}
		
		/// <summary>
		/// useCase is dereferenced directly, so it must be non-null.
		/// </summary>
		public List<Types.DiagnosticModule> GetDiagnosticModulesForUseCase(ActivityVersion useCase) {
			return GetDiagnosticModulesForUseCase(useCase.DSID);
		}
	}
	// Service module: MetadataMethods
	public class MetadataMethods {
		/// <summary>
		/// Service used for metadata calls; set only in the internal constructor.
		/// </summary>
		private readonly Service service;
		
		internal MetadataMethods(Service svc) {
			service = svc;
		}
		
		/// <summary>
		/// Every public Save overload passes cacheToDisk as true, so the cache path is always
		/// copied back.
		/// </summary>
		public void SaveMetadata(DsMetadata metadata) {
			if (metadata == null) {
				throw new DSArgumentException("metadata cannot be null.");
			}
			saveMetadata(metadata, null, true);
		}
		
		public void SaveMetadata(DsFile sourceImage) {
			if(sourceImage == null) {
				throw new DSArgumentException("sourceImage cannot be null.");
			}
			if(sourceImage.Metadata == null) {
				throw new DSArgumentException("sourceImage Metadata cannot be null.");
			}
			saveMetadata(sourceImage.Metadata, sourceImage.DSID, true);
		}
		
		public void SaveMetadata(DsMetadata metadata, DsFile sourceImage) {
			if (metadata == null) {
				throw new DSArgumentException("metadata cannot be null.");
			}
			if (sourceImage == null) {
				throw new DSArgumentException("sourceImage cannot be null.");
			}
			saveMetadata(metadata, sourceImage.DSID, true);
		}
		
		/// <summary>
		/// Shared save path: it checks that MetadataXML is non-empty, sends the XML with the image
		/// id, and copies back only the assigned DSID and, when caching, CacheFilePath; other
		/// fields of the returned object are dropped.
		/// </summary>
		private void saveMetadata(DsMetadata metadata, DSID imageId, bool cacheToDisk) {
			if (String.IsNullOrEmpty(metadata.MetadataXML)) {
				throw new DSArgumentException("MetadataXML cannot be null or empty");
			}
			var updatedMetadata = (DsMetadata)ServiceHelper.ExecServiceMethodWithReturnVal(delegate {
				return service.ServiceProxy.SaveMetadata(metadata.MetadataXML, imageId, cacheToDisk, service.SessionHandle, null);
			}, service);
			metadata.DSID = updatedMetadata.DSID;
			if (cacheToDisk) {
				metadata.CacheFilePath = updatedMetadata.CacheFilePath;
			}
		}
		
		public DsMetadata GetMetadata(DSID metadataId) {
			return GetMetadata(metadataId, null);
		}
		
		public DsMetadata GetMetadata(DSID metadataId, DSID filterByAgentID) {
			if (DSID.IsNullOrEmpty(metadataId)) {
				throw new DSArgumentException("metadataId is required.");
			}
			// No argument object is sent when there is no agent filter; otherwise the filter's
			// Value is unwrapped into the args.
			var args = DSID.IsNullOrEmpty(filterByAgentID) ? null : new GetMetadataMethodArgs { FilterByAgentID = filterByAgentID.Value };
			var result = (DsMetadata)ServiceHelper.ExecServiceMethodWithReturnVal(delegate { return service.ServiceProxy.GetMetadata(metadataId, args); }, service);
			// A returned object for which IsNew() is true becomes null, so callers test for null
			// rather than inspecting the object.
			return result.IsNew() ? null : result;
		}
		
		public DsMetadata GetMetadata(DsFile sourceImage) {
			return GetMetadata(sourceImage, null);
		}
		
		/// <summary>
		/// sourceImage is dereferenced directly, and unlike the id-based lookup, this result is
		/// returned without the IsNew mapping.
		/// </summary>
		public DsMetadata GetMetadata(DsFile sourceImage, DSID filterByAgentID) {
			if (DSID.IsNullOrEmpty(sourceImage.DSID)) {
				throw new DSArgumentException("sourceImage has not been saved.");
			}
			var args = DSID.IsNullOrEmpty(filterByAgentID) ? null : new GetMetadataMethodArgs { FilterByAgentID = filterByAgentID.Value };
			return (DsMetadata)ServiceHelper.ExecServiceMethodWithReturnVal(delegate { return service.ServiceProxy.GetMetadata_ByFileID(sourceImage.DSID, args); }, service);
		}
		
		public void DeleteMetadata(DSID metadataID) {
			// The stand-alone object carries only the id and no CacheFilePath, so the local file
			// step in deleteMetadata is skipped.
			deleteMetadata(new DsMetadata { DSID = metadataID });
		}
		
		public void DeleteMetadata(DsMetadata dsMetadata) {
			deleteMetadata(dsMetadata);
		}
		
		public void DeleteMetadata(DsFile dsFile) {
			// Metadata that has no saved DSID is rejected here with a clearer message than
			// deleteMetadata would give.
			if (dsFile.Metadata == null || DSID.IsNullOrEmpty(dsFile.Metadata.DSID)) {
				throw new DSArgumentException("dsFile does not contain saved metadata.");
			}
			deleteMetadata(dsFile.Metadata);
		}
		
		private void deleteMetadata(DsMetadata dsMetadata) {
			if (dsMetadata == null) {
				throw new DSArgumentException("dsMetadata cannot be null.");
			}
			if (DSID.IsNullOrEmpty(dsMetadata.DSID)) {
				throw new DSArgumentException("dsMetadata has not been saved.");
			}
			// Physical-file errors are to be ignored, and the service is asked to delete physical
			// files unless the local delete below succeeds.
			DeleteElementMethodArgs args = new DeleteElementMethodArgs {
				IgnorePhysicalFileDeleteError = true,
				SkipDeletePhysicalFiles = false,
			};
			// Only when the service is local and a cache path is known is the file removed here.
			// On success, the service is told to skip file deletion; on failure the flag stays
			// false, so the service still tries.
			if (!String.IsNullOrEmpty(dsMetadata.CacheFilePath) && service.IsLocal) {
				try {
					TypeUtils.DeleteFileFromDisk(dsMetadata.CacheFilePath, args);
					args.SkipDeletePhysicalFiles = true;
				} catch {
					// let the server side deal with deleting the file after the DB record is deleted
				}
			}
			ServiceHelper.ExecServiceMethod(delegate { service.ServiceProxy.DeleteElement(dsMetadata.DSID, true, ElementType.Metadata, service.SessionHandle, args); }, service);
		}
	}
}
