// Stand-in for the vendor's licence-server client (ILicenseService, LicenseResult, TraceMemento,
// LicenseClientParameters, LicenseServiceClient). The licence server cannot be had: this stand-in
// always refuses: there is never domain access and no licence is ever granted.
namespace Rendario.Applications.Licensing
{
	public interface ILicenseService
	{
		LicenseResult IsLicensed(ref TraceMemento memento, string productId, string applicationName, string machineName);
	}

	public class LicenseResult
	{
		public static readonly LicenseResult NotLicensed = new LicenseResult();

		public bool IsLicensed
		{
			get { return false; }
		}
	}

	public class TraceMemento
	{
		public const int PrimaryHostMementoIndex = 0;
		public const int BackupHostMementoIndex = 1;

		public bool? IsSupportPcOnRendarioNetwork { get; set; }
	}

	public class LicenseClientParameters
	{
		public string ServiceHostname { get; set; } = "localhost";
		public string ServiceHostnameBackup { get; set; } = "localhost";
		public int ConnectionTimeout { get; set; } = 1000;
	}

	public static class LicenseServiceClient
	{
		public static bool HasDomainAccess(LicenseClientParameters parameters)
		{
			return false;
		}

		public static LicenseResult CheckLicense(ref TraceMemento memento, int mementoIndex, string hostname, string productId,
			string applicationName, string machineName, int connectionTimeout)
		{
			return LicenseResult.NotLicensed;
		}
	}
}
