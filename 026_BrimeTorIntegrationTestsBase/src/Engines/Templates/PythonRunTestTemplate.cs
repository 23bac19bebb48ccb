/*
 * Renders a single interpreter command that calls runTest with five quoted string arguments taken
 * verbatim from the constructor. Note that the output order is module, package, test, class, ip,
 * which differs from the constructor's parameter order.
 */
using BrimeTor.IntegrationTests.Base.Engines.Templates;
using System.Linq;
using System.Text;

namespace BrimeTor.IntegrationTests.Base.Engines.Templates
{
    public class PythonRunTestTemplate
    {
        private readonly string fullPackageName;
        private readonly string moduleName;
        private readonly string className;
        private readonly string testName;
        private readonly string ipAddress;

        public PythonRunTestTemplate(string fullPackageName, string moduleName, string className, string testName, string ipAddress)
        {
            this.fullPackageName = fullPackageName;
            this.moduleName = moduleName;
            this.className = className;
            this.testName = testName;
            this.ipAddress = ipAddress;
        }

        /// <summary>
        /// For example, moduleName "m", package "pkg.sub", test "t1", class "C" and ip "localhost"
        /// render as runTest('m', 'pkg.sub', 't1', 'C', 'localhost') followed by a newline.
        /// </summary>
        public string TransformText()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(
            "runTest('");

            sb.Append(moduleName);

            sb.Append(
            "', '");

            sb.Append(fullPackageName);

            sb.Append(
            "', '");

            sb.Append(testName);

            sb.Append(
            "', '");

            sb.Append(className);

            sb.Append(
            "', '");

            sb.Append(ipAddress);           
            
            sb.Append(
            "')\n");
            
            return sb.ToString();
        }
    }
}
