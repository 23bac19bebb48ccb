using System;
using BrimeTor.Common.CSharp.ServiceGraph;
using Rendario.Applications.Licensing;

namespace BrimeTor.Servers.TemMicroscope.Engines.Licensing
{
    /// <summary>
    /// Tells internal use by asking the vendor's licence servers, through the licence proxy, whether
    /// this machine holds the internal product.
    /// </summary>
    public class InternalLicensingService : IInternalLicensingService
    {
        private const string InternalProductId = "<INTERNAL_PRODUCT_ID>";
        private const string ApplicationName = "BrimeTor TEM";

        private readonly ILicenseService licenseService = new LicenseServiceProxy();

        public bool IsApplicationUsedInternally()
        {
            var memento = new TraceMemento();
            return licenseService.IsLicensed(ref memento, InternalProductId, ApplicationName, Environment.MachineName).IsLicensed;
        }

        /// <summary>
        /// See <see cref="IService.ConnectServices"/>.
        /// </summary>
        public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
