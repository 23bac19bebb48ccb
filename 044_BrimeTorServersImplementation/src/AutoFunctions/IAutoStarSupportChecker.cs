/*
 * Answers whether a given Autostar function is supported, as a yes or no.
 */
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutostarUtilities;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public interface IAutoStarSupportChecker
    {
        bool IsFunctionSupported(AutostarFunction function);
    }
}
