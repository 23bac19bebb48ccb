using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.Servers.TemMicroscope.Engines.Licensing
{
    /// <summary>
    /// Licensing service that can start a trial and retrieve licenses.
    /// </summary>
    public interface IBProtectedService: IService
    {
        void StartTrial();

        /// <summary>
        /// With isFeatureLicense left false, the product id is looked up as a base license.
        /// </summary>
        License RetrieveLicense(string licenseProductId, bool isFeatureLicense = false);

        /// <summary>
        /// Registers the product with the licensing framework, or renews its key if it is registered.
        /// </summary>
        void RegisterProduct(string licenseProductId, string productName);

        void ActivateLicense(string licenseProductId);

        void DeactivateLicense(string licenseProductId);
    }
}
