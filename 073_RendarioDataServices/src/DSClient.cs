/*
 * Client-side wrappers that turn calls on a Service object into calls on its ServiceProxy, grouped
 * into system and configuration methods, diagnostic test methods and an obsolete static entry
 * point. Each remote call in SystemMethods and TestMethods goes through
 * ServiceHelper.ExecServiceMethod or ExecServiceMethodWithReturnVal together with the owning
 * Service, and typed results are cast back from the helper's object return value. Both method
 * classes are built only inside the assembly around one Service, whose proxy, session handle,
 * version and address they read at call time. Many overloads only fill an args object or a default
 * value, then delegate to the one overload that makes the remote call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.ServiceModel;
using Rendario.DataServices.Types;

namespace Rendario.DataServices
{
    /// <summary>
    /// Instrument, computer, settings and system-configuration calls, all made through the single
    /// Service passed to the internal constructor.
    /// </summary>
    public class SystemMethods
    {
        #region Private Fields

        readonly Service _service;
        /// <summary>
        /// Filled by the first non-null answer from GetDefaultResultsPath and never cleared, so
        /// this instance won't see a later change on the server.
        /// </summary>
        string _defaultResultsPath;

        #endregion

        #region Constructor

        internal SystemMethods(Service svc)
        {
            _service = svc;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Version from this assembly's own metadata; it is the client side of the compatibility
        /// check below.
        /// </summary>
        static Version getDSALVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        #endregion

        public Version GetServiceVersion()
        {
            return (Version)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetServiceVersion(null), _service);
        }

        public void WaitForDSAvailability(int timeoutMilliseconds)
        {
            ServiceHelper.ExecServiceMethod(() => _service.ServiceProxy.WaitForDSAvailability(timeoutMilliseconds, null), _service);
        }

        public bool DSALVersionIsServiceCompatible(Version serviceVersion)
        {
            Version DSALVersion = getDSALVersion();

            return serviceVersion >= DSALVersion;
        }

        /// <summary>
        /// Makes one remote call for the service version, then applies the comparison above.
        /// </summary>
        public bool DSALVersionIsServiceCompatible()
        {
            Version serviceVersion = GetServiceVersion();
            return DSALVersionIsServiceCompatible(serviceVersion);
        }

        public DSFeatureInfo GetDSFeatureInfo()
        {
            return (DSFeatureInfo)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetDSFeatureInfo(null), _service);
        } 

        /// <summary>
        /// Returns the new id but leaves the instrument object itself untouched; the ref overload
        /// below writes the id back.
        /// </summary>
        public DSID SaveInstrument(Instrument instrument, SessionHandle sessionHandle)
        {
            return (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.SaveInstrument(instrument, sessionHandle, null), _service);
        }

        public bool UpdateInstrument(DSID instrumentID, UpdateInstrumentMethodArgs updateInstrumentMethodArgs)
        {
            return (bool)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.UpdateInstrument(instrumentID, updateInstrumentMethodArgs), _service);
        }

        public void SaveInstrument(ref Instrument instrument, SessionHandle sessionHandle)
        {
            // A ref parameter can't be captured by a lambda, so the instrument is copied to a
            // local for the remote call. The returned id and the cleared dirty flag are then
            // written through the ref; if the call throws, neither is set.
            var workingInstrument = instrument;
            instrument.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.SaveInstrument(workingInstrument, sessionHandle, null), _service);
            instrument.IsDirty = false;
        }

        public List<Instrument> GetInstruments(bool configuredForEventLogging, bool includeInactive)
        {
            if (null == _service.ServiceVersion || _service.ServiceVersion < new Version("3.3.0.314"))
                return (List<Instrument>)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetInstruments(configuredForEventLogging, null), _service);

            var args = new GetInstrumentsMethodArgs { IncludeInactive = includeInactive };
            return (List<Instrument>)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetInstruments(configuredForEventLogging, args), _service);
        }

        /// <summary>
        /// Passes args through unchanged with no version check, so the caller decides what an older
        /// service receives.
        /// </summary>
        public List<Instrument> GetInstruments(bool configuredForEventLogging, GetInstrumentsMethodArgs args)
        {
            return (List<Instrument>)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetInstruments(configuredForEventLogging, args), _service);
        }

        /// <summary>
        /// These shorthand overloads fill in false for whichever flags are missing and reach the
        /// version-checked overload above.
        /// </summary>
        public List<Instrument> GetInstruments(bool configuredForEventLogging)
        {
            return GetInstruments(configuredForEventLogging, false);
        }

        public List<Instrument> GetInstruments()
        {
            return GetInstruments(false, false);
        }

        public List<Instrument> GetInstrumentsConfiguredForLogging()
        {
            return GetInstruments(true, false);
        }

        public List<Instrument> GetInstrumentsConfiguredForLogging(bool includeInactive)
        {
            return GetInstruments(true, includeInactive);
        }

        public string SaveInstrumentConfig(string config)
        {
            // A null or empty config is rejected before any remote call is made.
            if (string.IsNullOrEmpty(config))
                throw new DSArgumentException(config);
            return (string)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.SaveInstrumentConfig(config, null), _service);
        }

        public InstrumentEventConfigResult SaveInstrumentConfigWithResult(string config)
        {
            // Same guard as SaveInstrumentConfig, but the service answers with an
            // InstrumentEventConfigResult instead of a string.
            if (string.IsNullOrEmpty(config))
                throw new DSArgumentException(config);
            return (InstrumentEventConfigResult)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.SaveInstrumentConfigWithResult(config, null), _service);
        }

        public void SaveInstrumentEventType(DSID instrumentID, InstrumentEventType instrumentEventType)
        {
            // An id equal to DSID.Empty belongs to an instrument that was never saved, so the call
            // is stopped locally with a DSArgumentException.
            if (instrumentID.Equals(DSID.Empty))
                throw new DSArgumentException("Cannot save event type for an unsaved Instrument.");

            ServiceHelper.ExecServiceMethod(
                () => _service.ServiceProxy.SaveInstrumentEventType(instrumentID, instrumentEventType),
                _service);
        }

        public string GetInstrumentConfig(Instrument instrument)
        {
            // Reads instrument.DSID, so a null instrument throws NullReferenceException before the
            // empty-id check in the DSID overload.
            return GetInstrumentConfig(instrument.DSID);
        }

        public string GetInstrumentConfig(DSID instrumentID)
        {
            if (instrumentID.Equals(DSID.Empty))
                throw new DSArgumentException("Cannot retrieve configuration for an unsaved Instrument.");

            return (string)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetInstrumentConfig(instrumentID, null), _service);
        }

        public InstrumentEventConfigResult GetInstrumentEventConfig(Instrument instrument)
        {
            return GetInstrumentEventConfig(instrument.DSID);
        }

        public InstrumentEventConfigResult GetInstrumentEventConfig(DSID instrumentID)
        {
            if (instrumentID.Equals(DSID.Empty))
                throw new DSArgumentException("Cannot retrieve configuration for an unsaved Instrument.");

            return (InstrumentEventConfigResult)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetInstrumentEventConfig(instrumentID, null), _service);
        }

        public string GetDefaultResultsPath()
        {
            // Only a non-null result is stored. A null answer is not cached, so the next call asks
            // the service again.
            return _defaultResultsPath ??
                   (_defaultResultsPath =
                    (string)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetDefaultResultsPath(), _service));
        }

        public string GetServiceAddress()
        {
            // Returns the address the Service holds, without any remote call.
            return _service.ServiceAddress;
        }

        public void SaveSettings(string settingsXMLFilePath)
        {
            // Treats the argument as a file path and restarts IIS if the service reports a change.
            SaveSettings(settingsXMLFilePath, true, true);
        }

        /// <summary>
        /// When isFile is true, settingsXML is replaced by the file's text; otherwise it is sent as
        /// given. Any encoding="utf-8" text is stripped before sending. The IIS restart runs only
        /// if the service returns true and iisRestartIfUpdated is set.
        /// </summary>
        public void SaveSettings(string settingsXML, bool isFile, bool iisRestartIfUpdated)
        {
            if (isFile)
            {
                if (!System.IO.File.Exists(settingsXML))
                    throw new DSArgumentException("settingsXML does not appear to be a valid file on disk.", DSExceptionSeverity.Error);

                using (var sr = System.IO.File.OpenText(settingsXML))
                {
                    settingsXML = sr.ReadToEnd();
                    sr.Close();
                }
            }

            bool systemUpdated = (bool)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.SaveSettings(settingsXML.Replace("encoding=\"utf-8\"", string.Empty), null), _service);

            if (systemUpdated && iisRestartIfUpdated)
                iisReset();
        }

        /// <summary>
        /// Runs iisreset.exe from the Windows system folder, for example
        /// C:\Windows\System32\iisreset.exe. If that file isn't there, nothing happens and no error
        /// is raised. It waits at most 30000 ms, then Close releases the process handle without
        /// stopping a reset that is still running.
        /// </summary>
        static void iisReset()
        {
            string iisResetPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\iisreset.exe";
            if (System.IO.File.Exists(iisResetPath))
            {
                var psi = new System.Diagnostics.ProcessStartInfo(iisResetPath)
                {
                    UseShellExecute = true,
                    CreateNoWindow = true,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                    RedirectStandardOutput = false
                };
                var iisr = new System.Diagnostics.Process { StartInfo = psi };
                iisr.Start();
                iisr.WaitForExit(30000);
                iisr.Close();
            }
        }

        public DSID SaveComputer(Computer computer)
        {
            // Saves under the Service's own SessionHandle, then writes the returned id onto the
            // computer, clears its dirty flag and returns the id.
            computer.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.SaveComputer(computer, _service.SessionHandle, null), _service);
            computer.IsDirty = false;
            return computer.DSID;
        }

        public Computer GetComputer(DSID computerID)
        {
            return (Computer)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetComputer(computerID, null), _service);
        }

        public Computer GetComputer(string networkName)
        {
            var args = new GetComputerMethodArgs { NetworkName = networkName };
            // Looks up by network name: the id argument is null and the name travels in
            // GetComputerMethodArgs.
            return (Computer)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetComputer(null, args), _service);
        }

        public DSID SaveSoftwareInstance(SoftwareInstance softwareInstance)
        {
            // Same write-back pattern as SaveComputer: id set, dirty flag cleared, id returned.
            softwareInstance.DSID = (DSID)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.SaveSoftwareInstance(softwareInstance, _service.SessionHandle, null), _service);
            softwareInstance.IsDirty = false;
            return softwareInstance.DSID;
        }

        #region System configuration management
        public SaveSystemConfigResult SaveSystemConfig(string config)
        {
            // Same null-or-empty guard as the instrument config methods.
            if(string.IsNullOrEmpty(config))
                throw new DSArgumentException(config);

            return (SaveSystemConfigResult)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.SaveSystemConfig(config, null), _service);
        }

        public SystemConfig GetSystemConfig()
        {
            // Uses the local current time at the moment of the call as the as-of date.
            return GetSystemConfig(DateTimeOffset.Now);
        }

        public SystemConfig GetSystemConfig(DateTimeOffset asOfDate)
        {
            return (SystemConfig)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetSystemConfig(asOfDate, null), _service);
        }

        public SystemConfig GetSystemConfig(DateTimeOffset asOfDate, GetSystemConfigMethodArgs args)
        {
            return (SystemConfig)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.GetSystemConfig(asOfDate, args), _service);
        }

        /// <summary>
        /// This and the next overload wrap an instrument filter, and optionally a DBID, in
        /// GetSystemConfigMethodArgs, then use the args overload.
        /// </summary>
        public SystemConfig GetSystemConfig(DateTimeOffset asOfDate, Instrument filterByInstrument)
        {
            var args = new GetSystemConfigMethodArgs { Instrument = filterByInstrument };
            return GetSystemConfig(asOfDate, args);
        }

        public SystemConfig GetSystemConfig(DateTimeOffset asOfDate, Instrument filterByInstrument, int dbid)
        {
            var args = new GetSystemConfigMethodArgs { Instrument = filterByInstrument, DBID = dbid };
            return GetSystemConfig(asOfDate, args);
        }

        public DeleteSystemConfigScopeResult DeleteSystemConfigScope(DeleteSystemConfigScopeMethodArgs args)
        {
            return (DeleteSystemConfigScopeResult)ServiceHelper.ExecServiceMethodWithReturnVal(() => _service.ServiceProxy.DeleteSystemConfigScope(args), _service);
        }

        /// <summary>
        /// Fills only StartDateTime in the args; the next overload also sets ScopeID.
        /// </summary>
        public DeleteSystemConfigScopeResult DeleteSystemConfigScope(DateTimeOffset startDateTime)
        {
            var args = new DeleteSystemConfigScopeMethodArgs { StartDateTime = startDateTime };
            return DeleteSystemConfigScope(args);
        }

        public DeleteSystemConfigScopeResult DeleteSystemConfigScope(DSID scopeID, DateTimeOffset startDateTime)
        {
            var args = new DeleteSystemConfigScopeMethodArgs { ScopeID = scopeID, StartDateTime = startDateTime };
            return DeleteSystemConfigScope(args);
        }

        #endregion
    }

    /// <summary>
    /// Diagnostic calls against the service, built around one Service in the same way as
    /// SystemMethods.
    /// </summary>
    public class TestMethods
    {
        readonly Service service;

        internal TestMethods(Service svc)
        {
            service = svc;
        }

        /// <summary>
        /// With allowReconnect true, the call goes through ServiceHelper.ExecServiceMethod like
        /// every other call here; false invokes the proxy delegate directly and skips that helper.
        /// Success sets IsConnectable to true. Any exception sets it to false and is rethrown by
        /// the bare throw with its stack trace intact.
        /// </summary>
        public void TestConnection(bool allowReconnect = true)
        {
            try
            {
                ServiceHelper.ServiceMethodDelegate a = () => service.ServiceProxy.TestConnection(null);

                if (allowReconnect)
                {
                    ServiceHelper.ExecServiceMethod(a, service);
                }
                else
                {
                    a();
                }
                service.IsConnectable = true;
            }
            catch
            {
                service.IsConnectable = false;
                throw;
            }
        }

        public void TestDBConnection()
        {
            ServiceHelper.ExecServiceMethod(() => service.ServiceProxy.TestDBConnection(null), service);
        }

        public void TestThrowDSException()
        {
            ServiceHelper.ExecServiceMethod(() => service.ServiceProxy.TestThrowDSException(null), service);
        }

        public void TestThrowExceptionAndFaultService()
        {
            // Unlike the other test calls, this proxy method takes no trailing argument.
            ServiceHelper.ExecServiceMethod(() => service.ServiceProxy.TestThrowExceptionAndFaultService(), service);
        }

        public void TestThrowDSExceptionWithOptions(ThrowDSExceptionMethodArgs args)
        {
            ServiceHelper.ExecServiceMethod(() => service.ServiceProxy.TestThrowDSExceptionWithOptions(args), service);
        }


        public string GetServiceCulture()
        {
            return (string)ServiceHelper.ExecServiceMethodWithReturnVal(() => service.ServiceProxy.GetServiceCulture(), service);
        }
    }

    /// <summary>
    /// Process-wide holder for one Service and one session handle, for callers that use the static
    /// style.
    /// </summary>
    [Obsolete]
    public static class StaticService
    {
        static Service _svc;
        /// <summary>
        /// Public field that every BeginSession overload overwrites, so only the latest session's
        /// handle is kept.
        /// </summary>
        public static SessionHandle SessionHandle;

        /// <summary>
        /// Creates a default Service on first use. Call Initialize first when a specific address or
        /// binding is needed.
        /// </summary>
        public static Service Instance
        {
            get
            {
                if (_svc == null)
                {
                    _svc = new Service();
                }
                return _svc;
            }
        }

        public static void Initialize(string serverAddress, ServiceBindingType bindingType)
        {
            // Replaces any existing Service, including one made lazily by Instance. SessionHandle
            // is not reset, so it may still belong to the earlier Service.
            _svc = new Service(serverAddress, bindingType);
        }

        public static void Initialize(string serverAddress)
        {
            // ServiceBindingType.Unknown is passed when no binding type is given.
            Initialize(serverAddress, ServiceBindingType.Unknown);
        }

        public static void BeginSession()
        {
            // Each BeginSession overload starts a session on Instance, creating a default Service
            // if none exists, and stores the returned handle.
            SessionHandle = Instance.SessionMethods.BeginSession();
        }

        public static void BeginSession(string userName, string roleName)
        {
            SessionHandle = Instance.SessionMethods.BeginSession(userName, roleName);
        }

        public static void BeginSession(string userName, string roleName, SessionHandle parentSession)
        {
            SessionHandle = Instance.SessionMethods.BeginSession(userName, roleName, parentSession);
        }

        public static void BeginSession(string userName, string roleName, SessionHandle parentSession, Instrument instrument)
        {
            SessionHandle = Instance.SessionMethods.BeginSession(userName, roleName, parentSession, instrument);
        }

        public static void BeginSession(Instrument instrument)
        {
            SessionHandle = Instance.SessionMethods.BeginSession(instrument);
        }
    }
}
