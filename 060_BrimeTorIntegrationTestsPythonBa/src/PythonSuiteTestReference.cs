/*
 * Names a Python test by package, module, class and method, each optional, and + layers two
 * partial references into one.
 */
namespace BrimeTor.IntegrationTests.PythonBase
{
    public class PythonSuiteTestReference
    {
        public PythonSuiteTestReference(string packageName = null, string moduleName = null, string className = null,
            string methodName = null)
        {
            PackageName = packageName;
            ModuleName = moduleName;
            ClassName = className;
            MethodName = methodName;
        }

        public string PackageName { get; set; }
        public string ModuleName { get; set; }
        public string ClassName { get; set; }
        public string MethodName { get; set; }

        /// <summary>
        /// Both operands must be non-null.
        /// </summary>
        public static PythonSuiteTestReference operator +(PythonSuiteTestReference r1, PythonSuiteTestReference r2)
        {
            // Each field takes r2's value unless it is null, and then r1's; for example (pkg, mod,
            // null, null) + (null, null, Cls, test_a) gives (pkg, mod, Cls, test_a).
            var sum = new PythonSuiteTestReference
            {
                PackageName = r2.PackageName ?? r1.PackageName,
                ModuleName = r2.ModuleName ?? r1.ModuleName,
                ClassName = r2.ClassName ?? r1.ClassName,
                MethodName = r2.MethodName ?? r1.MethodName,
            };

            return sum;
        }
    }
}
