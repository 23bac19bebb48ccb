using BrimeTor.Servers.TemMicroscope.Engines.Licensing;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Licensing
{
    /// <summary>
    /// Represents the facility for validating the license(s). 
    /// </summary>
    /// <remarks>
    /// *   As ABCM implementation may contain multiple places where the license
    ///     are validated (each method requiring valid license), the method
    ///     have been introduced for centralized management of the validitaion
    ///     strategy
    /// </remarks>
    public interface ILicenseChecker
    {
        #region Public interface

        /// <summary>
        /// Veryfies the state of the license; throws an exception when the internal license is not valid. Does nothing when valid
        /// </summary>
        void ThrowIfNotValidInternalLicense();

        /// <summary>
        /// Veryfies the state of the license; throws an exception when the license of the given type is not valid. Does nothing when valid
        /// </summary>
        void ThrowIfNotValidLicense(LicenseType licenseType);

        #endregion Public interface
    }
}
