/*
 * Holds compile-time constants for the product's identity, vendor, support contact, build
 * identity, infrastructure endpoints and account fields, and licensing identifiers. The static
 * class has no behaviour and every member is a const, so readers get fixed values.
 */
namespace BrimeTorInfra.ProductDefinition
{
    static class ProductInformation
    {
      public const string ProductName                = "BrimeTorInfra";

      public const string Company                    = "Example Instruments";
      /// <summary>
      /// Concatenating two constants gives another constant, so this value follows any change to
      /// Company.
      /// </summary>
      public const string Copyright                  = "© 2024 " + Company;
      public const string SupportEMail               = "brimetorsupport@vendor.example";

      public const string VersionShort               = "5.29.0";
      public const string VersionLong                = "5.29.0.106";
      public const string VersionPostfix             = "REL1";

      public const int    BuildNumber                = 106;
      public const string BuildDate                  = "03-12-2024";
      public const string BuildMachine               = "BUILDHOST";
      public const string Configuration              = "Release64";
      public const string Branch                     = "release/5.29.0_for_brimetor_tem_1.12.0";
      /// <summary>
      /// Repeats the Branch and BuildMachine text literally instead of referencing them, so an edit
      /// to either must be copied here by hand.
      /// </summary>
      public const string BuildEnvironment           = "release/5.29.0_for_brimetor_tem_1.12.0-BUILDHOST-builduser";

      public const string InstallAreaUrl             = "";

      public const string ArtifactoryUrl             = "https://artifactory.vendor.example/artifactory";
      public const string ArtifactoryUser            = "<ARTIFACTORY_USER>";
      public const string ArtifactoryPassword        = "<ARTIFACTORY_PASSWORD>";

      public const string ScotsUrl                   = @"\\fileserver.vendor.example\scots";

      public const string EMailUrl                   = "smtprelay.vendor.example";
      public const string EmailUser                  = "<EMAIL_USER>";
      /// <summary>
      /// The $(Branch) and $(BuildNr) tokens stay literal in this class, and nothing here
      /// substitutes them.
      /// </summary>
      public const string JenkinsUrl                 = "https://jenkins.vendor.example/jenkins/blue/organizations/jenkins/BrimeTorInfra/detail/$(Branch)/$(BuildNr)/pipeline";

      public const string LicenseProductId           = "n/a";
      public const string LicenseTrialId             = "n/a";
      public const string LicenseTrialCode           = "n/a";
   }
}
