/*
 * Exposes a single yes-or-no query on whether the application is used internally.
 */
using BrimeTor.Common.CSharp.ServiceGraph;

namespace BrimeTor.Servers.TemMicroscope.Engines.Licensing
{
    public interface IInternalLicensingService : IService
    {
        bool IsApplicationUsedInternally();
    }
}
