using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.TemCommon.Extensions;

namespace BrimeTor.Servers.TemMicroscope.Engines.Licensing
{
    /// <summary>
    /// Feature licenses that can be registered, activated and removed; each value equals the
    /// <see cref="LicenseType"/> of the license it yields. None means no selection.
    /// </summary>
    public enum FeatureLicenseType
    {
        [System.ComponentModel.Description("None")]
        None = 0,

        [System.ComponentModel.Description("Free Control")]
        FreeControl = LicenseType.FreeControl,

        [System.ComponentModel.Description("Analytical")]
        Analytical = LicenseType.Analytical,

        [System.ComponentModel.Description("Joint Prototype Development")]
        JointPrototype = LicenseType.JointPrototype,
    }

    /// <summary>
    /// Standard (base) license products.
    /// </summary>
    public enum StandardLicenseTypes
    {
        FrontEnd13,
    }

    public static class FeatureLicenseTypeHelper
    {
        /// <summary>
        /// Every feature license type, None included, with its display name.
        /// </summary>
        public static Dictionary<FeatureLicenseType, string> AsDictionary()
        {
            return Enum.GetValues(typeof(FeatureLicenseType)).Cast<FeatureLicenseType>().ToDictionary(t => t, t => t.GetDescription());
        }
    }
}
