/*
 * Defines the result of license resolution together with the enums it uses for the kind of license
 * and the reason it is invalid. A License is built once through its constructor and has only
 * get-only properties, so a different licensing state needs a new instance.
 */
using System.Runtime.CompilerServices;
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.Servers.TemMicroscope.Engines.Licensing
{
    /// <summary>
    /// A resolved license: its type, whether it is valid and, when not, why.
    /// </summary>
    public class License
    {
        /// <summary>
        /// Only message is optional; the other four arguments must be given, though expirationDate
        /// may be null.
        /// </summary>
        public License(bool isValid, LicenseType type, System.DateTime? expirationDate, LicenseInvalidityReason invalidityReason, string message = "")
        {
            IsValid = isValid;
            Type = type;
            ExpirationDate = expirationDate;
            InvalidityReason = invalidityReason;
            Message = message;
        }

        public bool IsValid { get; }

        public LicenseType Type { get; }

        /// <summary>
        /// Null for licenses that do not expire.
        /// </summary>
        public System.DateTime? ExpirationDate { get; }

        public LicenseInvalidityReason InvalidityReason { get; }

        public string Message { get; }
    }

    /// <summary>
    /// Numeric values are set explicitly and are not contiguous: 3 to 5 are unused and three
    /// members are negative, so the values must not be treated as a dense range or an array index.
    /// Each member carries a Description attribute with its display text.
    /// </summary>
    public enum LicenseType
    {
        [System.ComponentModel.Description("TEM Commercial")]
        TemCommercial = 0,

        [System.ComponentModel.Description("TEM Academic")]
        TemAcademic = 1,

        [System.ComponentModel.Description("Offline")]        
        Offline = 2,

        [System.ComponentModel.Description("Trial")]
        Trial = 6,

        [System.ComponentModel.Description("Internal D")]
        InternalD = 7,

        [System.ComponentModel.Description("Internal N")]
        InternalN = 8,

        [System.ComponentModel.Description("Free Control")]
        FreeControl = -1,

        [System.ComponentModel.Description("Analytical")]
        Analytical = -2,

        [System.ComponentModel.Description("Joint Prototype Development")]
        JointPrototype = -3,
    }

    /// <summary>
    /// Values are even and spaced by two, with None at 0 used for a license that has no invalidity
    /// reason.
    /// </summary>
    public enum LicenseInvalidityReason
    {
        None                       = 0,
        TrialExpired               = 2,
        OfflineModeMismatch        = 4,
        NotActivated               = 6,
        TimeLimitedExpired         = 8,
    }
}
