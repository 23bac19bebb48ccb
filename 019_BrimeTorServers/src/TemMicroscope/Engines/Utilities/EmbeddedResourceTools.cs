namespace BrimeTor.Servers.TemMicroscope.Engines.Utilities
{
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Helper methods for embedded resource retrieval.
    /// </summary>
    public static class EmbeddedResourceTools
    {
        /// <summary>
        /// Retrieves embedded resource by its full name.
        /// </summary>
        /// <param name="resourceName">Full name of the embedded resource.</param>
        /// <returns>The embedded resource</returns>
        public static string GetEmbeddedResource(string resourceName)
        {
            // GetCallingAssembly means the resource is looked up in the assembly that calls this
            // method, not in this helper's assembly; the name must be the full manifest name such
            // as namespace plus file name.
            var assembly = Assembly.GetCallingAssembly();
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
