/*
 * Supplies two fixed file role names: TemLinkImport and TemLinkExport.
 */
namespace Rendario.DataServices.Types
{
    public static class CustomSectionFileRoles
    {
        public static string TemLinkImport => "TemLinkImport";

        public static string TemLinkExport => "TemLinkExport";
    }
}
