using System;

namespace BrimeTor.Orc.Interfaces.CSharp.Attributes
{
    /// <summary>
    /// Marks an implementation that may run while the server is in offline mode.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = false)]
    public class OfflineModeAllowedAttribute : Attribute
    {
    }
}
