/*
 * Wraps a licensing library as a service-graph service. Every public operation takes one shared
 * lock and opens a new LicenceServiceControl, then disposes it along with the accessor,
 * administrator or activator it created before returning, so calls on one instance never overlap.
 * RetrieveLicense reads the library's licence properties and turns them into a License value,
 * choosing validity, type, expiry and an invalidity reason by licence state. The private flag
 * mappers turn the library's numeric flag into a LicenseType from a base or a feature table.
 * StartTrial and RegisterProduct either reset the key of a product already listed or register it,
 * and StartTrial then starts a trial; the service-graph hooks do nothing.
 */
namespace BrimeTor.Servers.TemMicroscope.Engines.Licensing
{
    using System;
    using BrimeTor.Common.CSharp.ServiceGraph;
    using LicenceManagement.BProtected.Service;

    /// <summary>
    /// Implementation of licensing service based on BProtected licensing framework.
    /// </summary>
    public class BProtectedService : IBProtectedService
    {
        /// <summary>
        /// Serializes all licensing calls on this instance; each public method holds it for the
        /// whole lifetime of the library objects it creates.
        /// </summary>
        private readonly object operationLock;

        /// <summary>
        /// Initializes a new instance of the <see cref="BProtectedService"/> type.
        /// </summary>
        public BProtectedService()
        {
            operationLock = new object();
        }

        /// <summary>
        /// See <see cref="IBProtectedService.RetrieveLicense"/>.
        /// </summary>
        public License RetrieveLicense(string licenseProductId, bool isFeatureLicense = false)
        {
            lock (operationLock)
            {
                // The nested using blocks dispose the inner object before the control that created
                // it.
                using (var controlService = new LicenceServiceControl())
                using (var accessOperator = controlService.CreateApplicationAccess(licenseProductId, "NoUser"))
                {
                    // These properties drive every branch below: state, expiry date, the expired
                    // flag, licence type and flags.
                    var licenseProperties = accessOperator.GetLicenceProperties();

                    // Left unassigned here; both branches that reach the final return set all
                    // three.
                    bool isValid;
                    LicenseType licenseType;
                    DateTime? expirationDate;
                    // Stays None unless a trial has expired or the state turns out to be Unknown.
                    var invalidityReason = LicenseInvalidityReason.None;

                    // A trial is valid only while the local clock is before its expiry date, so a
                    // check one second after expiry gives invalid with TrialExpired; its type is
                    // Trial whatever the flags say, and its expiry date is reported.
                    if (licenseProperties.m_LicenceState == enmLicenceState.enmLS_Trial)
                    {
                        isValid = DateTime.Now < licenseProperties.m_ExpiryDate;
                        if (!isValid)
                        {
                            invalidityReason = LicenseInvalidityReason.TrialExpired;
                        }

                        licenseType = LicenseType.Trial;
                        expirationDate = licenseProperties.m_ExpiryDate;
                    }
                    else if (licenseProperties.m_LicenceState != enmLicenceState.enmLS_Trial && licenseProperties.m_Expired && licenseProperties.m_LicenceType != enmLicenceType.enmLT_Permanent)
                    {
                        // A non-trial licence that the library marks expired and that is not
                        // permanent is returned at once as invalid with TimeLimitedExpired,
                        // skipping the check-out; its type still comes from the flags, so an
                        // unmapped flag throws here.
                        return new License(false, LicenseTypeFromBProtectedFlags(licenseProperties.m_Flags, isFeatureLicense),
                            licenseProperties.m_ExpiryDate, LicenseInvalidityReason.TimeLimitedExpired);
                    }
                    else
                    {
                        // Any other licence is valid only in the Activated state, and no expiry
                        // date is reported for it.
                        isValid = licenseProperties.m_LicenceState == enmLicenceState.enmLS_Activated;
                        // Throws ArgumentException for a flag outside the chosen table, even when
                        // the licence is not valid.
                        licenseType = LicenseTypeFromBProtectedFlags(licenseProperties.m_Flags, isFeatureLicense);
                        expirationDate = null;
                    }

                    // Only a valid licence is checked out.
                    if (isValid)
                    {
                        // check out the only license available
                        accessOperator.CheckOutLicence((short)0);
                    }

                    // An Unknown state replaces any earlier reason with NotActivated; Unknown is
                    // not Activated, so isValid is already false when this reaches the else
                    // branch.
                    invalidityReason = (licenseProperties.m_LicenceState == enmLicenceState.enmLS_Unknown) ? LicenseInvalidityReason.NotActivated : invalidityReason;

                    return new License(isValid, licenseType, expirationDate, invalidityReason);
                }
            }
        }

        /// <summary>
        /// See <see cref="IBProtectedService.StartTrial"/>.
        /// </summary>
        public void StartTrial()
        {
            lock (operationLock)
            {
                using (var controlService = new LicenceServiceControl())
                using (var licenceAdministrator = controlService.CreateLicenceAdministrator(true))
                {
                    // Scans the library's product list until the fixed product ID is found;
                    // GetNextProduct returning false ends the scan when the list runs out.
                    var productAlreadyPresent = false;
                    while (!productAlreadyPresent && licenceAdministrator.GetNextProduct(out LicenceAdministrator.Product productInfo))

                    {
                        if (productInfo.m_ProductID == "<PRODUCT_ID>")
                        {
                            productAlreadyPresent = true;
                        }
                    }

                    // A product already listed only gets its key reset; otherwise it is registered
                    // with a name, the key and two server addresses.
                    if (productAlreadyPresent)
                    {
                        licenceAdministrator.SetProductKey("<PRODUCT_ID>", "<PRODUCT_KEY>");
                    }
                    else
                    {
                        licenceAdministrator.RegisterProduct("<PRODUCT_ID>", "BrimeTor TEM", "<PRODUCT_KEY>", "automatic.bprotected.nl",
                            "www.vendor.example/software/licensing");
                    }

                    // Created after the key or registration step above; as a later using
                    // declaration it is disposed before the administrator and the control.
                    using var licenceActivator = controlService.CreateLicenceActivator("<PRODUCT_ID>");

                    licenceActivator.Trial("<TRIAL_KEY>");
                }
            }
        }

        /// <summary>
        /// See <see cref="IBProtectedService.RegisterProduct"/>.
        /// </summary>
        public void RegisterProduct(string licenseProductId, string productName)
        {
            lock (operationLock)
            {
                using (var controlService = new LicenceServiceControl())
                using (var licenceAdministrator = controlService.CreateLicenceAdministrator(true))
                {
                    var productAlreadyPresent = false;
                    // Same scan as StartTrial but for the given ID; the flag is overwritten on
                    // each step, so the loop stops right after a match.
                    while (!productAlreadyPresent && licenceAdministrator.GetNextProduct(out LicenceAdministrator.Product productInfo))
                    {
                        productAlreadyPresent = productInfo.m_ProductID == licenseProductId;
                    }

                    // A listed product keeps its old name; productName is used only for a new
                    // registration.
                    if (productAlreadyPresent)
                    {
                        licenceAdministrator.SetProductKey(licenseProductId, "<PRODUCT_KEY>");
                    }
                    else
                    {
                        licenceAdministrator.RegisterProduct(licenseProductId, productName, "<PRODUCT_KEY>", "automatic.bprotected.nl",
                            "www.vendor.example/software/licensing");
                    }
                }
            }
        }

        /// <summary>
        /// See <see cref="IBProtectedService.ActivateLicense"/>.
        /// </summary>
        public void ActivateLicense(string licenseProductId)
        {
            lock (operationLock)
            {
                using (var controlService = new LicenceServiceControl())
                using (var licenceActivator = controlService.CreateLicenceActivator(licenseProductId))
                {
                    // The activator acts on the product ID it was created for.
                    licenceActivator.Activate();
                }
            }
        }

        /// <summary>
        /// See <see cref="IBProtectedService.DeactivateLicense"/>.
        /// </summary>
        public void DeactivateLicense(string licenseProductId)
        {
            lock (operationLock)
            {
                using (var controlService = new LicenceServiceControl())
                using (var licenceActivator = controlService.CreateLicenceActivator(licenseProductId))
                {
                    licenceActivator.Deactivate();
                }
            }
        }

        /// <summary>
        /// Picks the table by isFeatureLicense; flag 1, for example, maps to TemAcademic for a base
        /// licence but to Analytical for a feature licence.
        /// </summary>
        private static LicenseType LicenseTypeFromBProtectedFlags(int flag, bool isFeatureLicense)
        {
            if (!isFeatureLicense)
            {
                return LicenseTypeForBaseLicense(flag);
            }

            return LicenseTypeForFeatureLicense(flag);
        }

        /// <summary>
        /// Base table covers flags 0, 1, 6 and 8; any other flag, such as 2, throws
        /// ArgumentException, which RetrieveLicense does not catch.
        /// </summary>
        private static LicenseType LicenseTypeForBaseLicense(int flag)
        {
            switch (flag)
            {
                case 0:
                    return LicenseType.TemCommercial;
                case 1:
                    return LicenseType.TemAcademic;
                case 8:
                    return LicenseType.Offline;
                case 6:
                    return LicenseType.Trial;
                default:
                    throw new ArgumentException($"Cannot determine BrimeTor license type from Bergson B\'Protected license flag of {flag}.");
            }
        }

        /// <summary>
        /// Feature table covers flags 0, 1 and 2; flag 6, for example, is Trial as a base flag but
        /// throws here.
        /// </summary>
        private static LicenseType LicenseTypeForFeatureLicense(int flag)
        {
            switch (flag)
            {
                case 0:
                    return LicenseType.FreeControl;
                case 1:
                    return LicenseType.Analytical;
                case 2:
                    return LicenseType.JointPrototype;
                default:
                    throw new ArgumentException($"Cannot determine BrimeTor feature license type from Bergson B\'Protected license flag of {flag}.");
            }
        }

        /// <summary>
        /// See <see cref="IService.ConnectServices"/>.
        /// </summary>
        public void ConnectServices(IServiceGraphConnector serviceGraphConnector)
        {
            // our service does not depend on anything
        }

        /// <summary>
        /// See <see cref="IService.Start"/>.
        /// </summary>
        public void Start()
        {
            // we are always ready for a license retrieval
        }

        /// <summary>
        /// See <see cref="IService.Stop"/>
        /// </summary>
        public void Stop()
        {
            // we are always ready for a license retrieval
        }
    }
}
