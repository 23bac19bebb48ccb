using System;
using Rendario.DataServices.Types;
using Types = Rendario.DataServices.Types;
using System.Security.Principal;

namespace Rendario.DataServices
{
    /// <summary>
    /// Container class for Service methods involving Agents, etc.
    /// </summary>
    [Obsolete("All methods have been moved into SecurityMethods.")]
    public class AgentMethods : SecurityMethods
    {
        /// <summary>
        /// This type adds nothing of its own; every member comes from SecurityMethods.
        /// </summary>
        internal AgentMethods(Service svc) : base(svc)
        {
        }
    }
}
