using System;
using Evbera.Calibrations.CalibrationUtilities;
using Evbera.Calibrations.CustomMagnificationCalibration;
using Evbera.Calibrations.Magnifications;
using Evbera.Calibrations.MagnificationCalibrationWriter;
using Evbera.Calibrations.Transformations;
using Evbera.ServiceDiscovery;
using Sky.Rpc;


namespace Evbera.Calibrations
{
    /// <summary>
    /// Creates calibration services.
    /// </summary>
    /// <remarks>
    /// This class is thread safe.<br/>
    /// Each instance is bound to a channel that defines the connection to the calibration services.<br/>
    /// The returned services instances share this channel, but using the same instance of CalibrationsFactory to create those services is not mandatory.
    /// </remarks>
    public sealed class CalibrationsFactory : ICalibrationsFactory, IDisposable
    {
        const string DefaultEndPoint = "localhost:49150";
        const string RendarioCalibrationsServiceDirectory = @"C:\Program Files\Brimerel Scientific\CalibrationsService";

        /// <summary>
        /// Constructs the calibration related service proxy factory bound to a established communication channel.
        /// </summary>
        /// <param name="channel">the established communication channel to the calibration server or null to use the default.</param>
        public CalibrationsFactory(IChannel channel = null)
        {
            // Discovery is created lazily, so the service directory is only read when no channel
            // was supplied and the first proxy is requested.
            _serviceDiscovery = new Lazy<FileBasedServiceDiscovery>(() =>
            {
                return new FileBasedServiceDiscovery(RendarioCalibrationsServiceDirectory);
            });
            // A caller-supplied channel is used as given; otherwise the channel is created and
            // connected on the first access to any proxy, not in the constructor. Lazy<T> with the
            // default mode runs this once even when several threads race, so every proxy shares
            // one channel.
            _rpcChannel = new Lazy<IChannel>(() => channel ?? ChannelFactory.CreateAndConnectChannel(GetEndPoint()));
            // Each proxy is built once on first request and then returned again on every later
            // call, so callers of the same factory share one proxy instance per service.
            _transformations = new Lazy<ITransformations>(() => { return ClientTransformationsFactory.CreateTransformations(_rpcChannel.Value); });
            _transformations_2 = new Lazy<ITransformations_2>(() => { return ClientTransformations_2Factory.CreateTransformations_2(_rpcChannel.Value); });
            _customMagnification = new Lazy<ICustomMagnificationCalibration>(() => { return ClientCustomMagnificationCalibrationFactory.CreateCustomMagnificationCalibration(_rpcChannel.Value); });
            _customMagnification_2 = new Lazy<ICustomMagnificationCalibration_2>(() => { return ClientCustomMagnificationCalibration_2Factory.CreateCustomMagnificationCalibration_2(_rpcChannel.Value); });
            _magnifications = new Lazy<IMagnifications>(() => { return ClientMagnificationsFactory.CreateMagnifications(_rpcChannel.Value); });
            _magnificationCalibrationWriter = new Lazy<IMagnificationCalibrationWriter>(() => { return ClientMagnificationCalibrationWriterFactory.CreateMagnificationCalibrationWriter(_rpcChannel.Value); });
            _utilities = new Lazy<ICalibrationUtilities>(() => { return ClientCalibrationUtilitiesFactory.CreateCalibrationUtilities(_rpcChannel.Value); });
        }

        /// <summary>
        /// Gets the tranformations service.
        /// </summary>
        /// <returns></returns>
        public ITransformations GetTransformations()
        {
            return _transformations.Value;
        }

        /// <summary>
        /// Gets the custom magnification calibration service.
        /// </summary>
        /// <returns></returns>
        public ICustomMagnificationCalibration GetCustomMagnificationCalibrations()
        {
            return _customMagnification.Value;
        }

        /// <summary>
        /// Gets the custom magnification calibration 2 service.
        /// </summary>
        /// <returns></returns>
        public ICustomMagnificationCalibration_2 GetCustomMagnificationCalibrations_2()
        {
            return _customMagnification_2.Value;
        }

        /// <summary>
        /// Gets the magnification calibration writer service.
        /// </summary>
        public IMagnificationCalibrationWriter GetMagnificationCalibrationWriter()
        {
            return _magnificationCalibrationWriter.Value;
        }

        /// <summary>
        /// Disconnect from the calibration service.
        /// </summary>
        public void Dispose()
        {
            // Dispose forces the channel into existence if no proxy was ever requested, so
            // disposing an unused factory may still try to discover and connect before
            // disconnecting.
            try
            {
                // Any failure here, including a failed connection attempt made by the lazy channel
                // itself, is swallowed so Dispose never throws.
                _rpcChannel.Value.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns "address:port" from the discovery file, for example address "localhost" and port
        /// 49150 give "localhost:49150".
        /// </summary>
        private string GetEndPoint()
        {
            // Any discovery failure, such as a missing directory or config file, falls back to
            // DefaultEndPoint instead of propagating.
            try
            {
                RunningServiceEndpoint serviceEndupoint = _serviceDiscovery.Value.GetServiceEndpoint("CalibrationsService.config.yml");
                return serviceEndupoint.Address + ":" + serviceEndupoint.Port;
            }
            catch (Exception)
            {
                return DefaultEndPoint;
            }
        }

        /// <summary>
        /// Gets the tranformations service.
        /// </summary>
        /// <returns></returns>
        public ITransformations_2 GetTransformations_2()
        {
            return _transformations_2.Value;
        }

        /// <summary>
        /// Gets the magnifications service.
        /// </summary>
        /// <returns></returns>
        public IMagnifications GetMagnifications()
        {
            return _magnifications.Value;
        }

        /// <summary>
        /// Gets the calibrationutilities service.
        /// </summary>
        /// <returns></returns>
        public ICalibrationUtilities GetCalibrationUtilities()
        {
            return _utilities.Value;
        }

        readonly Lazy<IChannel> _rpcChannel;
        readonly Lazy<ITransformations> _transformations;
        readonly Lazy<ICustomMagnificationCalibration> _customMagnification;
        readonly Lazy<ICustomMagnificationCalibration_2> _customMagnification_2;
        readonly Lazy<IMagnificationCalibrationWriter> _magnificationCalibrationWriter;
        readonly Lazy<ITransformations_2> _transformations_2;
        readonly Lazy<IMagnifications> _magnifications;
        readonly Lazy<ICalibrationUtilities> _utilities;
        readonly Lazy<FileBasedServiceDiscovery> _serviceDiscovery;
    }
}
