using System;
using Evbera.ServiceDiscovery;
using Sky.Rpc;

namespace Evbera.AutoStar
{
  /// <summary>
  /// This factory allows you to get an ISmartAlignments instance
  /// </summary>
  public sealed class SmartAlignmentsFactory : ISmartAlignmentsFactory, IDisposable
  {
    /// <summary>
    /// The default end point
    /// </summary>
    private const string DefaultEndPoint = "localhost:52056";

    /// <summary>
    /// The AutoStar installation directory
    /// </summary>
    private const string RendarioAutoStarDirectory = @"C:\Program Files\Rendario\AutoStar";

    /// <summary>
    /// The created rpc channel, that has been connected
    /// </summary>
    private readonly Lazy<IChannel> _rpcChannel;

    /// <summary>
    /// Lazy created direct alignments
    /// </summary>
    private readonly Lazy<IDirectAlignments> _directAlignments;

    /// <summary>
    /// Lazy created gun control
    /// </summary>
    private readonly Lazy<IGunControl> _gunControl;

    /// <summary>
    /// The service discovery
    /// </summary>
    private readonly Lazy<FileBasedServiceDiscovery> _serviceDiscovery;

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="channel">The rpc channel</param>
    public SmartAlignmentsFactory(IChannel channel = null)
    {
      _serviceDiscovery =
        new Lazy<FileBasedServiceDiscovery>(() => new FileBasedServiceDiscovery(RendarioAutoStarDirectory));

      // A supplied channel is used as-is and skips discovery. The default Lazy mode caches an
      // exception from connecting, so later calls rethrow it instead of retrying.
      _rpcChannel = new Lazy<IChannel>(() => channel ?? ChannelFactory.CreateAndConnectChannel(GetEndPoint()));

      // Both clients share this one channel, and each is created at most once.
      _directAlignments =
        new Lazy<IDirectAlignments>(() => ClientDirectAlignmentsFactory.CreateDirectAlignments(_rpcChannel.Value));

      _gunControl = new Lazy<IGunControl>(() => ClientGunControlFactory.CreateGunControl(_rpcChannel.Value));
    }

    /// <summary>
    /// Gets an IDirectAlignments object
    /// </summary>
    /// <returns>The created IDirectAlignments object</returns>
    public IDirectAlignments GetDirectAlignments()
    {
      return _directAlignments.Value;
    }

    /// <summary>
    /// Gets an IGunControl object
    /// </summary>
    /// <returns>The created IGunControl object</returns>
    public IGunControl GetGunControl()
    {
      return _gunControl.Value;
    }

    /// <summary>
    /// Disposes the object
    /// </summary>
    public void Dispose()
    {
      try
      {
        // A channel passed to the constructor is disconnected here too. All exceptions are
        // swallowed so Dispose never throws.
        _rpcChannel.Value.Disconnect();
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Gets the smart alignments service endpoint from the service discovery.
    /// </summary>
    private string GetEndPoint()
    {
      try
      {
        // Any failure while reading the discovery config, including a missing file, falls back to
        // DefaultEndPoint rather than throwing.
        var endpoint = _serviceDiscovery.Value.GetServiceEndpoint("SmartAlignmentsService.config.yml");

        return endpoint.Address + ":" + endpoint.Port;
      }
      catch (Exception)
      {
        return DefaultEndPoint;
      }
    }
  }
}
