/*
 * Builds a Python snippet by appending literal text and the fixed name dm, then returns the
 * accumulated text. The snippet calls tearDownClass on the global dm only if that global exists
 * and is not None. It prints any exception's traceback to stdout instead of raising it. It relies
 * on sys and traceback already being imported in the shared globals, as the run-test snippet does
 * on its first test.
 */
namespace BrimeTor.IntegrationTests.Base.Engines.Templates;

using System.Runtime.Versioning;
using System;

#line 1 "PythonRunClassTeardownTemplate.tt"

/// <summary>
/// Template which is responsible for the python teardown.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "17.0.0.0")]
public class PythonRunClassTeardownTemplate : PythonRunClassTeardownTemplateBase
{
#line hidden
    /// <summary>
    /// Create the template output
    /// </summary>
    public virtual string TransformText()
    {
        this.Write("\r\ntry:\r\n    if \"");

#line 7 "PythonRunClassTeardownTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write("\" in globals() and ");

#line 7 "PythonRunClassTeardownTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write(" is not None:\r\n        ");

#line 8 "PythonRunClassTeardownTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write(".tearDownClass()\r\nexcept Exception:\r\n    # Print all exceptions to stdout\r\n    print(\"There was an error in the tearDownClass function.\")\r\n    traceback.print_exc(file=sys.stdout)\r\nfinally:\r\n    print(\"");

#line 12 "PythonRunClassTeardownTemplate.tt"
        // This print sits in the finally branch, so the PYTHON_INPUT_END marker appears whether
        // teardown ran, was skipped or failed.
        this.Write(this.ToStringHelper.ToStringWithCulture("PYTHON_INPUT_END"));

#line default
#line hidden
        this.Write("\")\r\n\r\n");
        return this.GenerationEnvironment.ToString();
    }
}

#line default
