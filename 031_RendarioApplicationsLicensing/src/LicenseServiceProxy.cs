/*
 * Answers a license query by first checking domain access, then asking the primary license host
 * and, if that is not licensed, the backup host. The caller's memento is passed by reference along
 * with a per-host index.
 */
using Rendario.Applications.Licensing;

namespace Rendario.Applications.Licensing
{
    public class LicenseServiceProxy : ILicenseService
    {
        #region ILicenseService Implementations

        LicenseResult ILicenseService.IsLicensed(ref TraceMemento memento, string productId, string applicationName, string machineName)
        {
            // This default is returned unchanged when there is no domain access, so no host is
            // ever contacted.
            LicenseResult result = LicenseResult.NotLicensed;
            LicenseClientParameters parameters = new LicenseClientParameters();
            // The access result is stored on the memento before any host call, so the caller sees
            // it even when no check runs.
            memento.IsSupportPcOnRendarioNetwork = LicenseServiceClient.HasDomainAccess(parameters);
            if (memento.IsSupportPcOnRendarioNetwork == true)
            {
                result = LicenseServiceClient.CheckLicense(
                    ref memento
                    , TraceMemento.PrimaryHostMementoIndex
                    , parameters.ServiceHostname
                    , productId
                    , applicationName
                    , machineName
                    , parameters.ConnectionTimeout);
                // Any result that is not licensed triggers the backup, and the backup's result
                // replaces the primary's.
                if (!result.IsLicensed)
                {
                    result = LicenseServiceClient.CheckLicense(
                        ref memento
                        , TraceMemento.BackupHostMementoIndex
                        , parameters.ServiceHostnameBackup
                        , productId
                        , applicationName
                        , machineName
                        , parameters.ConnectionTimeout);
                }
            }
            return result;
        }

        #endregion ILicenseService Implementations
    }
}
