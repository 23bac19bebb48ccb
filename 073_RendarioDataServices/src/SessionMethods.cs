/*
 * Starts service sessions and records the returned handle on the shared Service, where later calls
 * such as the typed event saves read it. The shorter overloads fill missing arguments with null
 * and funnel into the five-argument form, which also describes the calling assembly and computer.
 * The Session overload sends a caller-built session as is.
 */
using Rendario.DataServices.Types;

namespace Rendario.DataServices
{
    public class SessionMethods
    {
        private readonly Service service;

        internal SessionMethods(Service svc)
        {
            this.service = svc;
        }

        public SessionHandle BeginSession()
        {
            return BeginSession(null, null, null, null, null);
        }

        public SessionHandle BeginSession(string agentUserName, string agentRoleName)
        {
            return BeginSession(agentUserName, agentRoleName, null, null, null);
        }

        public SessionHandle BeginSession(string agentUserName, string agentRoleName, SessionHandle parentSession)
        {
            return BeginSession(agentUserName, agentRoleName, parentSession, null, null);
        }

        public SessionHandle BeginSession(Instrument instrument)
        {
            return BeginSession(null, null, null, instrument, null);
        }

        public SessionHandle BeginSession(string agentUserName, string agentRoleName, SessionHandle parentSession, Instrument instrument)
        {
            return BeginSession(agentUserName, agentRoleName, parentSession, instrument, null);
        }
        
        /// <summary>
        /// Builds the session from the arguments plus assembly and machine details from
        /// SystemInfoHelper, starts it remotely, then stores and returns the handle. A
        /// ConfigurationErrorsException raised here is rethrown as DSDataReadException; other
        /// exceptions pass through unchanged.
        /// </summary>
        public SessionHandle BeginSession(string agentUserName, string agentRoleName, SessionHandle parentSession, Instrument instrument, string subModuleName)
        {
            try
            {
                Session session = new Session
                {
                    AgentRoleName = agentRoleName,
                    AgentUserName = agentUserName,
                    ParentSession = parentSession,
                    Instrument = instrument,
                    SubModuleName = subModuleName,
                    AssemblyName = SystemInfoHelper.GetAssemblyName(),
                    AssemblyFilePath = SystemInfoHelper.GetAssemblyFilePath(),
                    AssemblyVersion = SystemInfoHelper.GetAssemblyVersion(),
                    ComputerIPAddress = SystemInfoHelper.GetIPAddress(),
                    ComputerMACAddress = SystemInfoHelper.GetMACAddress(),
                    ComputerProcessorID = SystemInfoHelper.GetProcessorID(),
                    ComputerNetworkName = SystemInfoHelper.GetSystemName(),
                };
                //old versions of application don't have WaterfallClient and WaterfallClient config section is null in those cases
                //Added to support the mix-n-match version scenario
                try
                {
                    // Any failure reading these settings is ignored and leaves both fields unset,
                    // so the session still starts.
                    session.SoftwareType = DSSettingsConfigSection.Instance.SoftwareType;
                    session.SoftwareVersion = DSSettingsConfigSection.Instance.SoftwareVersion;
                }
                catch { }

                // Assigning to service.SessionHandle replaces any earlier handle, so after each
                // call the newest session is the one later saves send.
                this.service.SessionHandle = (SessionHandle)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
                {
                    return service.ServiceProxy.BeginSession(session, null);
                }, service);

                return this.service.SessionHandle;
            }
            catch (System.Configuration.ConfigurationErrorsException ex)
            {
                throw new DSDataReadException("Error reading config file.", ex);
            }
        }

        /// <summary>
        /// Fills in nothing and catches no configuration errors. The session goes out exactly as
        /// supplied, and the resulting handle is stored on Service the same way.
        /// </summary>
        public SessionHandle BeginSession(Session session)
        {
            this.service.SessionHandle = (SessionHandle)ServiceHelper.ExecServiceMethodWithReturnVal(() =>
            {
                return service.ServiceProxy.BeginSession(session, null);
            }, service);

            return this.service.SessionHandle;
        }
    }
}
