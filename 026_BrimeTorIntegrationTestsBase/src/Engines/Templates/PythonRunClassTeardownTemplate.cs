/*
 * Produces the fixed line runClassTeardown() followed by a newline. The newline makes the
 * interactive interpreter run it.
 */
using BrimeTor.IntegrationTests.Base.Engines.Templates;
using System.Linq;
using System.Text;

namespace BrimeTor.IntegrationTests.Base.Engines.Templates
{
    public class PythonRunClassTeardownTemplate
    {
        public string TransformText()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(
            "runClassTeardown()\n");
             
            return sb.ToString();
        }
    }
}
