using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using Rendario.DataServices.Types;
using Rendario.DataServices.Client;
using System.Net;
using System.Collections.Concurrent;

namespace Rendario.DataServices
{
    /// <summary>
    /// Use one of these instances to communicate with Data Services, one instance per thread. Always call ReleaseSession when done.
    /// </summary>
    public class Service
    {
        private string _configuredServerAddress;
        private ServiceBindingType _configuredBindingType;
        private string _serverAddress;
        private ServiceBindingType _bindingType;
        private bool? _isConnectable;
        private Version _serviceVersion;

        // common channel factories can be shared across threads for better performance
        private static readonly ConcurrentDictionary<string, ChannelFactory<IService>> ChannelFactories = new ConcurrentDictionary<string, ChannelFactory<IService>>();
        private static readonly object channelFactoryLock = new object();
        
        private static string _protocols;
        /// <summary>
        /// Cached in a static field, so it is shared by all instances. An empty result, where no
        /// protocol answered, is probed again on every read.
        /// </summary>
        internal string Protocols
        {
            get
            {
                if (string.IsNullOrEmpty(_protocols))
                {
                    _protocols = getAvailableProtocols();
                }
                return _protocols ?? string.Empty;
            }
        }

        /// <summary>
        /// Indicates if the Data Services host server/service can be connected to
        /// </summary>
        public bool IsConnectable
        {
            get
            {
                // The result is cached until something resets _isConnectable to null. Init, ReInit
                // and the automatic binding probe do that before each fresh test.
                if (_isConnectable.HasValue)
                {
                    return _isConnectable.Value;
                }

                // Any exception from either test counts as not connectable. Both the service and
                // its database must answer.
                try
                {
                    TestMethods.TestConnection(false);
                    TestMethods.TestDBConnection();

                    _isConnectable = true;
                }
                catch
                {
                    _isConnectable = false;
                }
                return _isConnectable.Value;
            }
            internal set { _isConnectable = value; }
        }

        /// <summary>
        /// Returns the version number of DataServices
        /// </summary>
        public Version ServiceVersion
        {
            get { return _serviceVersion ?? (_serviceVersion = SystemMethods.GetServiceVersion()); }
            internal set { _serviceVersion = value; }
        }

        /// <summary>
        /// Type of binding to use when connecting to Data Services; default is "Automatic", which selects from in order tries "NamedPipe", "TCP", and "HTTP"
        /// </summary>
        public ServiceBindingType ConfiguredBindingType { get { return _configuredBindingType; } }

        /// <summary>
        /// The binding type present in use.
        /// </summary>
        public ServiceBindingType ActiveBindingType
        {
            get { return _bindingType; }
        }

        /// <summary>
        /// Proxy that communicates with the service
        /// </summary>
        internal IService ServiceProxy { get; private set; }
        internal string UsedProtocol { get { return _bindingType.ToString(); } }

        internal SessionHandle SessionHandle { get; set; }

        internal bool IsLocal { get; set; }

        internal string ServiceAddress { get; private set; }

        /// <summary>
        /// Returns all methods that deal with creating, modifying, and deleting activities.
        /// </summary>
        public ActivityMethods ActivityMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with managing agentes.
        /// </summary>
        [Obsolete("All methods have been moved into SecurityMethods.")]
        public SecurityMethods AgentMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with authentication and permissions.
        /// </summary>
        public SessionMethods SessionMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with elements.
        /// </summary>
        public ElementMethods ElementMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with files.
        /// </summary>
        public FileMethods FileMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with items.
        /// </summary>
        public ItemMethods ItemMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with issuing queries.
        /// </summary>
        public QueryMethods QueryMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with creating, modifying, and deleting results.
        /// </summary>
        public ResultMethods ResultMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with security agents and authentication.
        /// </summary>
        public SecurityMethods SecurityMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with managing services.
        /// </summary>
        public SystemMethods SystemMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with logging.
        /// </summary>
        public LoggingMethods LoggingMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with exporting data.
        /// </summary>
        public DataExportMethods DataExportMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with testing methods.
        /// </summary>
        public TestMethods TestMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with admin actions.
        /// </summary>
        public AdminMethods AdminMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with metadata.
        /// </summary>
        public MetadataMethods MetadataMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with UI functions.
        /// </summary>
        public UIMethods UIMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with Data Services environments.
        /// </summary>
        public DSEnvironmentMethods DSEnvironmentMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with alarms.
        /// </summary>
        public AlarmMethods AlarmMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with activity structures (types).
        /// </summary>
        public StructureTypeMethods StructureTypeMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with data imports.
        /// </summary>
        public ImportDsPackageMethods ImportDsPackageMethods { get; set; }

        /// <summary>
        /// Returns all methods that deal with the instrument diagnostic component.
        /// </summary>
        public InstrumentDiagnosticMethods InstrumentDiagnosticMethods { get; set; }

        /// <summary>
        /// Always builds a proxy during construction, so the constructor can throw on bad
        /// configuration or an unresolvable binding type.
        /// </summary>
        public Service(string serverAddress, ServiceBindingType bindingType)
        {
            init(serverAddress, bindingType);
            setServiceMethodProperties();
        }

        private void setServiceMethodProperties()
        {
            ActivityMethods = new ActivityMethods(this);
            AdminMethods = new AdminMethods(this);
            AgentMethods = new SecurityMethods(this);
            DSEnvironmentMethods = new DSEnvironmentMethods(this);
            ElementMethods = new ElementMethods(this);
            FileMethods = new FileMethods(this);
            ItemMethods = new ItemMethods(this);
            LoggingMethods = new LoggingMethods(this);
            MetadataMethods = new MetadataMethods(this);
            QueryMethods = new QueryMethods(this);
            ResultMethods = new ResultMethods(this);
            SecurityMethods = new SecurityMethods(this);
            SessionMethods = new SessionMethods(this);
            SystemMethods = new SystemMethods(this);
            TestMethods = new TestMethods(this);
            UIMethods = new UIMethods(this);
            AlarmMethods = new AlarmMethods(this);
            DataExportMethods = new DataExportMethods(this);
            ImportDsPackageMethods = new ImportDsPackageMethods(this);
            StructureTypeMethods = new StructureTypeMethods(this);
            InstrumentDiagnosticMethods = new InstrumentDiagnosticMethods(this);
        }

        public Service()
            : this(null, ServiceBindingType.Unknown)
        {
        }

        public Service(string serverAddress)
            : this(serverAddress, ServiceBindingType.Unknown)
        {
        }

        /// <summary>
        /// init is called by the constructors to set up the Service object.  
        /// Also called when the only the service address is given if connection to service fails.
        /// </summary>
        /// <param name="serverAddress"></param>
        /// <param name="bindingType"></param>
        private void init(string serverAddress, ServiceBindingType bindingType)
        {
            // Clear the cached connectivity result so the next IsConnectable read tests the new
            // proxy.
            _isConnectable = null;
            // Configuration is re-read on every init, so a changed settings file takes effect on
            // the next ReInit.
            setConfiguredAddressAndBinding();

            // An empty or null argument falls back to the configured address, and Unknown falls
            // back to the configured binding.
            _serverAddress = !string.IsNullOrEmpty(serverAddress) ? serverAddress : _configuredServerAddress;
            _bindingType = bindingType != ServiceBindingType.Unknown ? bindingType : _configuredBindingType;
            if (_bindingType == ServiceBindingType.Unknown)
            {
                throw new DSException("Binding type either must be set during initialization or must be set to NamedPipe, TCP, or Http in the DSAL configuration.");
            }

            setServiceIsLocal(_serverAddress);

            // Automatic is resolved here by probing, so BindingHelperFactory never sees it.
            if (_bindingType == ServiceBindingType.Automatic)
            {
                connectWithAutomaticBinding();
            }
            else
            {
                var bindingHelper = BindingHelperFactory.CreateBindingHelper(_bindingType);
                Binding binding = bindingHelper.CreateBinding();
                ServiceAddress = bindingHelper.GetServiceAddress(_serverAddress);
                ServiceProxy = createServiceProxyFromAddressAndBinding(ServiceAddress, binding);
            }

            //Set the timeout of the channel so calls don't timeout prematurely
            int timeoutInt = 25;
            // OperationTimeout is in minutes, e.g. "30" gives 30 minutes per call. Other values
            // keep the channel default.
            if (int.TryParse(DSSettingsConfigSection.Instance.OperationTimeout, out timeoutInt) && timeoutInt > 0)
            {
                ((IContextChannel)ServiceProxy).OperationTimeout = new TimeSpan(0, timeoutInt, 0);
            }
        }

        /// <summary>
        /// Called by ServiceHelper after a failed call to rebuild the proxy.
        /// </summary>
        internal void ReInit()
        {
            //initialize only when needed
            if (_isConnectable == null || _configuredBindingType == ServiceBindingType.Automatic)
            {
                init(_serverAddress, _configuredBindingType);
            }

            _isConnectable = null;

            //If bindingtype might be misconfigured, try to find the right one
            if (!IsConnectable && _configuredBindingType != ServiceBindingType.Automatic)
            {
                _bindingType = ServiceBindingType.Automatic;
                init(_serverAddress, _bindingType);
                _isConnectable = null;
            }
        }

        /// <summary>
        /// Check the DSSettings file for the service address and protocol that will be used
        /// </summary>
        private void setConfiguredAddressAndBinding()
        {
            try
            {
                DSSettingsConfigSection.ReReadConfigFile();
                _configuredServerAddress = DSSettingsConfigSection.Instance.ServerAddress.ToLower();
                var protocol = DSSettingsConfigSection.Instance.Protocol.ToLower();

                _configuredBindingType = GetBindingTypeFromString(protocol);

            }
            catch (Exception ex)
            {
                // Configuration errors arrive wrapped, so the inner exception is surfaced when
                // present.
                if (ex.InnerException != null)
                {
                    throw ex.InnerException;
                }
                throw;
            }
        }

        /// <summary>
        /// Convert the string to a binding type
        /// </summary>
        /// <param name="bindingType"></param>
        /// <returns></returns>
        internal static ServiceBindingType GetBindingTypeFromString(string bindingType)
        {
            ServiceBindingType foundType = ServiceBindingType.Unknown;
            // Matching is case-insensitive. Any other value, including empty or "automatic",
            // yields Unknown. A null string throws.
            switch (bindingType.ToLower())
            {
                case "namedpipe":
                case "namedpipes":
                    foundType = ServiceBindingType.NamedPipe;
                    break;
                case "tcp":
                    foundType = ServiceBindingType.Tcp;
                    break;
                case "http":
                    foundType = ServiceBindingType.Http;
                    break;
            }
            return foundType;
        }

        /// <summary>
        /// Try to connect with NamedPipe, then TCP, then HTTP
        /// </summary>
        private void connectWithAutomaticBinding()
        {
            // Each attempt assigns ServiceProxy before reading IsConnectable, because the
            // connection test runs through the current proxy. _isConnectable is reset first so a
            // previous result is not reused.
            bool connected = false;
            if (IsLocal)
            {
                _bindingType = ServiceBindingType.NamedPipe;
                _isConnectable = null;

                var bindingHelper = BindingHelperFactory.CreateBindingHelper(_bindingType);
                Binding binding = bindingHelper.CreateBinding();
                ServiceAddress = bindingHelper.GetServiceAddress(_serverAddress);
                ServiceProxy = createServiceProxyFromAddressAndBinding(ServiceAddress, binding);
                connected = IsConnectable;
            }

            if (!connected &&
                (_serverAddress == "localhost" ||
                 _serverAddress.StartsWith("192.") ||
                 _serverAddress.StartsWith("10.") ||
                 _serverAddress.Split('\\').Length == 2 ||
                 !_serverAddress.Contains(".")))
            {
                //Local computer couldn't connect, so could be internal; try TCP first (faster)
                _bindingType = ServiceBindingType.Tcp;
                _isConnectable = null;

                var bindingHelper = BindingHelperFactory.CreateBindingHelper(_bindingType);
                Binding binding = bindingHelper.CreateBinding();
                ServiceAddress = bindingHelper.GetServiceAddress(_serverAddress);
                ServiceProxy = createServiceProxyFromAddressAndBinding(ServiceAddress, binding);
                connected = IsConnectable;
            }

            // HTTP is the last resort and is not tested here, so _isConnectable stays null until
            // it is first read.
            if (!connected)
            {
                _bindingType = ServiceBindingType.Http;
                _isConnectable = null;

                var bindingHelper = BindingHelperFactory.CreateBindingHelper(_bindingType);
                Binding binding = bindingHelper.CreateBinding();
                ServiceAddress = bindingHelper.GetServiceAddress(_serverAddress);
                ServiceProxy = createServiceProxyFromAddressAndBinding(ServiceAddress, binding);
            }
        }

        /// <summary>
        /// Determine if the Service is on the local system or not, can use TCP, Named Pipe or HTTP
        /// </summary>
        /// <param name="serverAddress"></param>
        private void setServiceIsLocal(string serverAddress)
        {
            // Comparison is case-insensitive for the literal names. A null address throws here.
            serverAddress = serverAddress.ToLower();
            if (serverAddress == "." ||
                serverAddress == "local" ||
                serverAddress == "127.0.0.1" ||
                serverAddress == "localhost" ||
                serverAddress == SystemInfoHelper.GetSystemName())
            {
                IsLocal = true;
                return;
            }

            // Anything not matched by name is checked against this machine's IP addresses.
            IsLocal = SystemInfoHelper.IsLocalIPAddress(serverAddress);
        }
        /// <summary>
        /// It costs processing time to create a channel factory so it is always better to reuse one. You can also use
        /// CacheSetting = CacheSetting.AlwaysOn to use the default caching strategy but be careful to not keep too many
        /// channel factories cached. In this case I'm using the address is the key so I can use one channel factory per
        /// endpoint.
        /// </summary>
        /// <param name="binding"></param>
        /// <param name="serviceAddress"></param>
        /// <returns></returns>
        private static ChannelFactory<IService> createChannelFactory(Binding binding, string serviceAddress)
        {
            var endpointAddress = new EndpointAddress(serviceAddress);
            var channelFactory = new ChannelFactory<IService>(binding, endpointAddress);

            // A faulted factory is aborted. createServiceProxyFromAddressAndBinding then sees it
            // as Closed or Faulted and replaces it.
            channelFactory.Faulted += (sender, args) =>
            {
                //Destroy faulted channelfactories automatically
                channelFactory.Abort();
            };

            // The serializer limits must be set before any channel is created from this factory,
            // because the description is applied when it opens.
            setObjectGraphToMaxItems(channelFactory.Endpoint);

            return channelFactory;
        }

        /// <summary>
        /// Obtain a channel factory for the service/binding
        /// </summary>
        /// <param name="binding"></param>
        /// <param name="serviceAddress"></param>
        /// <returns></returns>
        private IService createServiceProxyFromAddressAndBinding(string serviceAddress, Binding binding)
        {
            // The lock makes lookup and replacement one step. Without it, GetOrAdd could build
            // extra factories under contention, and two threads could both replace a dead one.
            lock (channelFactoryLock)
            {
                // Factories are keyed by address only. For an existing address, the cached
                // factory's binding is used and the binding passed here is ignored.
                var channelFactory = ChannelFactories.GetOrAdd(serviceAddress, (sa) => createChannelFactory(binding, serviceAddress));

                // dead channel factories can exist, so nuke them and create a new one
                if (channelFactory.State == CommunicationState.Closing ||
                    channelFactory.State == CommunicationState.Closed ||
                    channelFactory.State == CommunicationState.Faulted)
                {
                    channelFactory.Abort();
                    channelFactory = createChannelFactory(binding, serviceAddress);
                    ChannelFactories[serviceAddress] = channelFactory;
                }

                var newServiceProxy = channelFactory.CreateChannel();

                // channel may be open but not connectable
                ((ICommunicationObject)newServiceProxy).Faulted += (s, e) => { IsConnectable = false; };

                return newServiceProxy;
            }
        }

        /// <summary>
        /// Make sure enough items are serialized by default
        /// </summary>
        /// <param name="endpoint"></param>
        private static void setObjectGraphToMaxItems(ServiceEndpoint endpoint)
        {
            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                var dataContractBehavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>()
                                           as DataContractSerializerOperationBehavior;
                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                }
            }
        }

        /// <summary>
        /// Determine which communication protocol can be used on the configured service address
        /// </summary>
        /// <returns>String containing available protocols.</returns>
        private string getAvailableProtocols()
        {
            // Side effect: this also sets IsLocal for this instance from the configured address.
            var ipAddress = getIpFromAddress(DSSettingsConfigSection.Instance.ServerAddress);

            // Result is a comma-separated list in fixed order, e.g. "namedpipes,tcp" when HTTP
            // does not answer.
            var availableProtocols = new StringBuilder();
            checkAndAppendAvailableProtocol(ipAddress, availableProtocols, ServiceBindingType.NamedPipe, "namedpipes");
            checkAndAppendAvailableProtocol(ipAddress, availableProtocols, ServiceBindingType.Tcp, "tcp");
            checkAndAppendAvailableProtocol(ipAddress, availableProtocols, ServiceBindingType.Http, "http");

            return availableProtocols.ToString();
        }

        /// <summary>
        /// If connecting via 'protocolToCheck' succeeds, append 'protocolNameToAppend' to 'protocolList'
        /// </summary>
        /// <param name="ipAddress">Ip Address of DataServices server to connect to.</param>
        /// <param name="protocolList"></param>
        /// <param name="protocolToCheck">ServiceBindingType to check to for connection.</param>
        /// <param name="protocolNameToAppend">Name of protocol</param>
        private static void checkAndAppendAvailableProtocol(IPAddress ipAddress, StringBuilder protocolList, ServiceBindingType protocolToCheck, string protocolNameToAppend)
        {
            if (connectionSucceeds(ipAddress, protocolToCheck))
            {
                if (protocolList.Length > 0)
                {
                    protocolList.Append(",");
                }
                protocolList.Append(protocolNameToAppend);
            }
        }

        /// <summary>
        /// Determines if connection to DataServices server will succeed via specified binding type
        /// </summary>
        /// <param name="address">Ip Address of the DataServices server to connect to.</param>
        /// <param name="type">Binding Type to test connection.</param>
        /// <returns>True if connection succeeds, False otherwise.</returns>
        private static bool connectionSucceeds(IPAddress address, ServiceBindingType type)
        {
            // Named pipes are reported as available for a local address without a connection test.
            if ((type == ServiceBindingType.NamedPipe) && SystemInfoHelper.IsLocalIPAddress(address.ToString()))
            {
                return true;
            }

            // Each probe builds a full Service for that binding, so it also re-reads configuration
            // and creates or reuses a cached channel factory.
            var testService = new Service(address.ToString(), type);
            try
            {
                testService.TestMethods.TestConnection(true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Local names are replaced by this machine's IP before resolution. Only the first address
        /// DNS returns is used, and an unresolvable name throws.
        /// </summary>
        private IPAddress getIpFromAddress(string serveraddress)
        {
            setServiceIsLocal(serveraddress);
            if (IsLocal)
            {
                serveraddress = SystemInfoHelper.GetIPAddress();
            }

            return Dns.GetHostAddresses(serveraddress)[0];
        }
    }
}
