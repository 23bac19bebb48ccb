/*
 * Holds the parsed command-line settings: the product, the PyCharm configuration folder name, run
 * options and one switch per customization step. Program fills one shared copy, Params, and the
 * other classes read it.
 */
namespace BrimeTor.CustomizePyCharm
{
    public struct Parameters
    {
        /// <summary>
        /// Stays Unknown unless -product names TEM or SEM, and most ProductDefaults lookups throw
        /// in that case.
        /// </summary>
        public Product   Product;
        public string    PyCharmVersion;
        public bool      Silent;
        public bool      AllUsers;
        public bool      PrintUsage;
        public string    InstallDirectory;
        public bool DoIntegrateDocumentation;
        public bool DoInstallBrimeTorPlugins;
        public bool DoRemoveDefaultPlugins;
        public bool DoDisableUpdates;
        public bool DoInstallTemplates;
        public bool DoSimplifyEditor;
        public bool DoTheme;

        /// <summary>
        /// Turns every customization switch on. ParseParameters calls it first, so a run without
        /// -customize applies every step.
        /// </summary>
        public void DoAll()
        {
            DoIntegrateDocumentation       = true;
            DoInstallBrimeTorPlugins     = true;
            DoDisableUpdates               = true;
            DoRemoveDefaultPlugins         = true;
            DoInstallTemplates             = true;
            DoSimplifyEditor               = true;
            DoTheme                        = true;
        }

        /// <summary>
        /// Clears every customization switch so that -customize can then turn on only the letters
        /// it lists.
        /// </summary>
        public void DoNothing()
        {
            DoIntegrateDocumentation = false;
            DoInstallBrimeTorPlugins = false;
            DoDisableUpdates = false;
            DoRemoveDefaultPlugins = false;
            DoInstallTemplates = false;
            DoSimplifyEditor = false;
            DoTheme = false;
        }
    }
}
