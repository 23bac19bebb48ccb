namespace Rendario.DataServices
{
  using System;
  using Rendario.DataServices.Types;

  /// <summary>
  /// Provides static members to manage the current instance of a <see cref="DataServices.Service"/> object.
  /// </summary>
  public static class DSInstance
  {
    /// <summary>
    /// Lazily created shared instance; the get and Initialize do no locking, so concurrent first
    /// use can build more than one Service.
    /// </summary>
    private static Service _svc;
    /// <summary>
    /// The currently configured DataServices instance.
    /// </summary>
    public static Service Service
    {
      get
      {
        // Built with the default constructor on first access when Initialize has not been called.
        if (_svc == null)
          _svc = new Service();
        return _svc;
      }
    }

    
    private static ServiceBindingType _configuredBindingType ;
    /// <summary>
    /// Gets the binding type as specified in the configuration file.
    /// </summary>
    public static ServiceBindingType ConfiguredBindingType
    {
      get
      {
        // Unknown means "not yet read", so the configuration is read again on each call until it
        // resolves to a value other than Unknown.
        if (_configuredBindingType != ServiceBindingType.Unknown)
          return _configuredBindingType;

        // Lower-cased so that the protocol setting is matched without regard to case; a null
        // Protocol throws NullReferenceException here.
        _configuredBindingType = 
          Service.GetBindingTypeFromString(DSSettingsConfigSection.Instance.Protocol.ToLower());

        return _configuredBindingType;
      }
    }

    /// <summary>
    /// Contains the current <see cref="SessionHandle"/>.
    /// Initialized by the BeginSession overloads and CreateSession/SetSession service method.
    /// </summary>
    public static SessionHandle SessionHandle { get; set; }

    /// <summary>
    /// Initializes the DataServices.Service with the provided concrete DataServices 
    /// address and binding type.
    /// </summary>
    /// <param name="serverAddress">Fully qualified URI to the .svc DataServices file.</param>
    /// <param name="bindingType">Enumeration member describing the requested binding type.</param>
    public static void Initialize(string serverAddress, ServiceBindingType bindingType)
    {
      // Replaces any existing Service instance; the SessionHandle that is currently stored is kept
      // as it is.
      _svc = new Service(serverAddress, bindingType);
    }

    /// <summary>
    /// Initializes the DataServices.Service with the provided concrete DataServices 
    /// address and the default binding type.
    /// </summary>
    /// <param name="serverAddress">Fully qualified URI to the .svc DataServices file.</param>
    public static void Initialize(string serverAddress)
    {
      // Passes Unknown and leaves the Service constructor to pick the binding.
      Initialize(serverAddress, ServiceBindingType.Unknown);
    }

    /// <summary>
    /// Begins a session using a guest account.
    /// </summary>
    public static void BeginSession()
    {
      // Each overload overwrites the shared SessionHandle, so the last session begun becomes
      // current for every caller.
      SessionHandle = Service.SessionMethods.BeginSession();
    }

    /// <summary>
    /// Begins a session using today's date and time as the session key.
    /// </summary>
    /// <param name="agentUserName"></param>
    /// <param name="agentRoleName"></param>
    public static void BeginSession(string agentUserName, string agentRoleName)
    {
      SessionHandle = Service.SessionMethods.BeginSession(agentUserName, agentRoleName);
    }

    /// <summary>
    /// Begins a session using the provided agent username, agent rolename,
    /// parent <see cref="SessionHandle"/> and the DateTimeOffset.Now as the session key.
    /// </summary>
    /// <param name="agentUserName"></param>
    /// <param name="agentRoleName"></param>
    /// <param name="parentSession"></param>
    public static void BeginSession(string agentUserName, string agentRoleName, SessionHandle parentSession)
    {
      SessionHandle = Service.SessionMethods.BeginSession(agentUserName, agentRoleName, parentSession);
    }

    /// <summary>
    /// Begins a session using the provided agent username, agent rolename and parent <see cref="SessionHandle"/>
    /// using the current DateTimeOffset.Now as the session key.
    /// </summary>
    /// <param name="agentUserName"></param>
    /// <param name="agentRoleName"></param>
    /// <param name="parentSession"></param>
    /// <param name="instrument"></param>
    public static void BeginSession(string agentUserName, string agentRoleName, SessionHandle parentSession, Instrument instrument)
    {
      SessionHandle = Service.SessionMethods.BeginSession(agentUserName, agentRoleName, parentSession, instrument);
    }

    /// <summary>
    /// Begins a session using the provided agent username, agent rolename and parent <see cref="SessionHandle"/>
    /// using the current DateTimeOffset.Now as the session key.
    /// </summary>
    /// <param name="agentUserName"></param>
    /// <param name="agentRoleName"></param>
    /// <param name="parentSession"></param>
    /// <param name="instrument"></param>
    /// <param name="subModuleName"></param>
    public static void BeginSession(string agentUserName, string agentRoleName, 
      SessionHandle parentSession, Instrument instrument, string subModuleName)
    {
      SessionHandle = Service.SessionMethods.BeginSession(agentUserName, agentRoleName, parentSession, instrument, subModuleName);
    }

    /// <summary>
    /// Begins a session using the provided <see cref="Instrument"/> and setting the
    /// agent username to the Enviornment.MachineName (COMPUTERNAME) environment variable, 
    /// agent rolename to the current AppDomain friendlyname, 
    /// the parent session id to a blank guid
    /// and the session key to the currenttime in utc.
    /// </summary>
    /// <param name="instrument"></param>
    public static void BeginSession(Instrument instrument)
    {
      SessionHandle = Service.SessionMethods.BeginSession(instrument);
    }

    /// <summary>
    /// Wrapper method for the call to BeingSession(session).
    /// </summary>
    /// <param name="session"></param>
    public static void BeginSession(Session session)
    {
      SessionHandle = Service.SessionMethods.BeginSession(session);
    }
  }
}
