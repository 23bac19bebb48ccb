/*
 * Resolves and holds a set of licenses for the service graph, splits them into base and feature
 * licenses, and reports on a primary license. Every action method returns void, including
 * ResolveLicenses and the register, set and remove overloads, so callers learn outcomes through
 * the two events and the properties rather than from return values.
 */
using System;
using System.Collections.Generic;
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.Servers.TemMicroscope.Engines.Licensing
{
    public interface ILicensingService: IService
    {
        bool IsPrimaryLicenseValid { get; }

        License PrimaryLicense { get; }
        
        IEnumerable<License> Licenses { get; }
        
        IEnumerable<License> BaseLicenses { get; }
        
        IEnumerable<License> FeatureLicenses { get; }
        
        /// <summary>
        /// Paired with IsLicenseResolutionInProgressChanged; read this flag again after that event
        /// fires.
        /// </summary>
        bool IsLicenseResolutionInProgress { get; }

        bool InitialLicenseResolutionDone { get; }

        event EventHandler LicensesChanged;

        event EventHandler IsLicenseResolutionInProgressChanged;

        void ResolveLicenses();

        void StartTrial();

        void RevisitTrialLicense();

        /// <summary>
        /// Register, set (activate) and remove act on the licensing framework and then resolve
        /// the licenses again.
        /// </summary>
        void RegisterLicense(StandardLicenseTypes licenseType);

        void RegisterLicense(FeatureLicenseType licenseType);

        void SetLicense(StandardLicenseTypes licenseType);

        void SetLicense(FeatureLicenseType licenseType);

        void RemoveLicense(StandardLicenseTypes licenseType);

        void RemoveLicense(FeatureLicenseType licenseType);
    }
}
