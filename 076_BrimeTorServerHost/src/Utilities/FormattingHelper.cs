using BrimeTor.Servers.TemMicroscope.Engines.Licensing;
using BrimeTor.TemCommon.Extensions;

namespace BrimeTor.ServerHost.Utilities
{
	public static class FormattingHelper
	{
		/// <summary>
		/// The licence's display name, its expiration date if it has one and, for an invalid licence, the reason;
		/// "None" before any licence is resolved.
		/// </summary>
		public static string ConstructPrimaryLicenseDescription(License license)
		{
			if (license == null)
			{
				return "None";
			}

			string description = license.Type.GetDescription();
			if (license.ExpirationDate.HasValue)
			{
				description += $", expires {license.ExpirationDate.Value:d}";
			}

			if (!license.IsValid)
			{
				description += $" (invalid: {license.InvalidityReason})";
			}

			return description;
		}
	}
}
