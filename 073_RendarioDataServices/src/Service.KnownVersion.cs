namespace Rendario.DataServices
{
    using Rendario.DataServices.Types;

    /// <summary>
    ///  The known version.
    /// </summary>
    public static class KnownVersion
    {
        #region Public Properties

        /// <summary>
        ///     Extension methods indicating when DV info was added to server.
        /// </summary>
        public static System.Version VersionDSVersionInfoAdded
        {
            get
            {
                return new System.Version(3, 2, 0, 175);
            }
        }

        /// <summary>
        ///     Extension methods added with Rendario:DSPackage.
        /// </summary>
        public static System.Version VersionDSPackageAdded
        {
            get
            {
                return new System.Version(3, 3, 0, 0);
            }
        }

        /// <summary>
        ///     Methods added for 3.5.3 to support GUID DMs.
        /// </summary>
        public static System.Version VersionDbGuidSupported
        {
            get
            {
                return new System.Version(3, 5, 3, 0);
            }
        }

        /// <summary>
        ///     Methods added to support multiple DBID values.
        /// </summary>
        public static System.Version VersionSupportingMultipleDbidValues
        {
            get
            {
                // This shares major, minor and build with the metrology-session version below and
                // differs only in revision, 225 against 243.
                return new System.Version(3, 6, 0, 225);
            }
        }

        /// <summary>
        ///     Methods added to support Metrology Session reports
        /// </summary>
        public static System.Version VersionSupportingMetrologySessions
        {
            get
            {
                return new System.Version(3, 6, 0, 243);
            }
        }

        /// <summary>
        /// Dbid values that are restricted to the legacy value.
        /// </summary>
        /// <remarks>
        /// Version 3.6.0 is DS 3.6, version 243 is 3.7.0, and Version 3.7.0 goes to 5.1.
        /// </remarks>
        public static System.Version VersionLegacyDbidSupport
        {
            get
            {
                // This has a higher major number than every other version listed here, so any
                // version check against it gives the opposite result from checks against 3.x
                // versions.
                return new System.Version(5, 0, 2, 2552);
            }
        }

        #endregion
    }
}
