/*
 * Supplies one fixed custom section scope name, RendarioWaferLamellaWorkflow.
 */
namespace Rendario.DataServices.Types
{
    public static class ElementCustomSectionScopes
    {
        public static string RendarioWaferLamellaWorkflow => "RendarioWaferLamellaWorkflow";
    }
}
