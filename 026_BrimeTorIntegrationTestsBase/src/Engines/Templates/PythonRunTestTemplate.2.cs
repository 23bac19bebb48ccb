/*
 * Builds the Python snippet that runs one test method, appending literal text and the stored
 * names, then returns the accumulated text. Snippets from successive tests share Python globals.
 * The global dm holds the current test class instance, and setup_finished and group_skipped_reason
 * carry class setup results from one test to the next. The first try block prepares the session or
 * switches the test class. The second runs the test and always ends by printing PYTHON_INPUT_END.
 */
namespace BrimeTor.IntegrationTests.Base.Engines.Templates;

using System.Runtime.Versioning;
using System;
using System.Linq;

#line 1 "PythonRunTestTemplate.tt"

/// <summary>
/// Template which is responsible for behavior which takes care about invoking and processing the result of the python test.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "17.0.0.0")]
public class PythonRunTestTemplate : PythonRunTestTemplateBase
{
#line hidden
    /// <summary>
    /// Create the template output
    /// </summary>
    public virtual string TransformText()
    {
        // is_first_test is true while dm is missing or None. This is also the state after the
        // teardown snippet runs only if that snippet removes or clears dm.
        this.Write("\r\ntry:\r\n    is_first_test = \"");

#line 7 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write("\" not in globals() or ");

#line 7 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        // Warnings and WARNING-level log records are redirected to stdout so they appear in the
        // same output as the test markers. The handler is added once, because this branch runs
        // only while dm is unset.
        this.Write(" is None\r\n    # This is gonna run only once per group\r\n    if is_first_test:\r\n        setup_finished = False\r\n        group_skipped_reason = None\r\n        # Needed imports\r\n        import sys\r\n        import warnings\r\n        import logging\r\n        import traceback\r\n        from unittest import SkipTest\r\n        # Redirect warnings to stdout\r\n        def redirected_warning(message, category, filename, lineno, file=None, line=None):\r\n            sys.stdout.write(f\"Warning: {warnings.formatwarning(message, category, filename, lineno)}\")\r\n        warnings.showwarning = redirected_warning\r\n        # Redirect logging warnings to stdout\r\n        handler = logging.StreamHandler(sys.stdout)\r\n        handler.setLevel(logging.WARNING)\r\n        handler.setFormatter(logging.Formatter(\"%(levelname)s(%(name)s): %(message)s\"))\r\n        root_logger = logging.getLogger()\r\n        root_logger.addHandler(handler)\r\n    # This is gonna run once per test class\r\n    if is_first_test or type(");

#line 26 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write(").__name__ != \"");

#line 26 "PythonRunTestTemplate.tt"
        // ClassName is compared with the class name of the current dm. For example, a test of
        // NetTests following one of DiskTests tears down the DiskTests instance and imports a new
        // class, while a second NetTests test skips this whole branch.
        this.Write(this.ToStringHelper.ToStringWithCulture(ClassName));

#line default
#line hidden
        this.Write("\":\r\n        # If not the first test, the test class type had to change -> this group has several test classes and we have to run teardown for the old class\r\n        if not is_first_test:\r\n            ");

#line 28 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write(".tearDownClass()\r\n            setup_finished = False\r\n        from ");

#line 30 "PythonRunTestTemplate.tt"
        // With FullPackageName "pkg.tests", ModuleName "net_test" and ClassName "NetTests", the
        // emitted line reads: from pkg.tests.net_test import NetTests.
        this.Write(this.ToStringHelper.ToStringWithCulture(FullPackageName));

#line default
#line hidden
        this.Write(".");

#line 30 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture(ModuleName));

#line default
#line hidden
        this.Write(" import ");

#line 30 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture(ClassName));

#line default
#line hidden
        this.Write("\r\n        ");

#line 31 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write(" = ");

#line 31 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture(ClassName));

#line default
#line hidden
        this.Write("()\r\n        try:\r\n            ");

#line 33 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write(".setUpClass(\"");

#line 33 "PythonRunTestTemplate.tt"
        // IpAddress is placed unescaped inside a double-quoted Python literal, so it must not
        // contain a quote or backslash.
        this.Write(this.ToStringHelper.ToStringWithCulture(IpAddress));

#line default
#line hidden
        // setup_finished becomes True only when setUpClass returns or raises SkipTest. Any other
        // exception jumps to the outer except, which leaves setup_finished False so the second
        // block reports failure for this and later tests of the class.
        this.Write("\")\r\n        except SkipTest as skip:\r\n            group_skipped_reason = skip.args[0]\r\n        setup_finished = True\r\nexcept Exception:\r\n    # Print all exceptions to stdout\r\n    traceback.print_exc(file=sys.stdout)\r\n\r\n\r\n\r\n\r\ntry:\r\n    if group_skipped_reason is not None:\r\n        print(f\"");

#line 39 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("PYTHON_TEST_SKIPPED"));

#line default
#line hidden
        // A class-level skip reason takes priority, so no setUp or test method runs while it is
        // set.
        this.Write(": {group_skipped_reason}\")\r\n    elif setup_finished:\r\n        try:\r\n            ");

#line 42 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write(".setUp(\"");

#line 42 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture(IpAddress));

#line default
#line hidden
        this.Write("\")\r\n            ");

#line 43 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write(".");

#line 43 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture(TestMethodName));

#line default
#line hidden
        // tearDown sits in a finally that also covers setUp, so it runs even when setUp itself
        // raises.
        this.Write("()\r\n        finally:\r\n            ");

#line 45 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("dm"));

#line default
#line hidden
        this.Write(".tearDown()\r\n    else:\r\n        print(\"Import or setup failed. If there are no other errors, see previous tests.\")\r\n        print(\"");

#line 47 "PythonRunTestTemplate.tt"
        // This branch is reached when import or setUpClass failed. Each affected test then prints
        // the failure marker without a traceback of its own.
        this.Write(this.ToStringHelper.ToStringWithCulture("PYTHON_TEST_FAILED"));

#line default
#line hidden
        this.Write("\")\r\nexcept SkipTest as skip:\r\n    print(f\"");

#line 49 "PythonRunTestTemplate.tt"
        // A SkipTest raised by setUp or the test method is reported as skipped with its first
        // argument, not as a failure.
        this.Write(this.ToStringHelper.ToStringWithCulture("PYTHON_TEST_SKIPPED"));

#line default
#line hidden
        this.Write(": {skip.args[0]}\")\r\nexcept Exception:\r\n    # Print all exceptions to stdout and signal test failed\r\n    traceback.print_exc(file=sys.stdout)\r\n    print(\"");

#line 52 "PythonRunTestTemplate.tt"
        this.Write(this.ToStringHelper.ToStringWithCulture("PYTHON_TEST_FAILED"));

#line default
#line hidden
        this.Write("\")\r\nfinally:\r\n    print(\"");

#line 54 "PythonRunTestTemplate.tt"
        // A passing test prints no marker of its own, only this end marker, which the finally
        // prints in every outcome.
        this.Write(this.ToStringHelper.ToStringWithCulture("PYTHON_INPUT_END"));

#line default
#line hidden
        this.Write("\")\r\n\r\n\r\n");
        return this.GenerationEnvironment.ToString();
    }

    private string FullPackageName { get; }

    private string ModuleName { get; }

    private string ClassName { get; }

    private string TestMethodName { get; }

    private string IpAddress { get; }

    /// <summary>
    /// Creates a template for running a single python test.
    /// </summary>
    /// <param name="fullPackageName">A full package name.</param>
    /// <param name="moduleName">A module name.</param>
    /// <param name="className">A test class name.</param>
    /// <param name="testMethodName">A test method name.</param>
    /// <param name="ipAddress">An IP address passed to the setup functions.</param>
    public PythonRunTestTemplate(string fullPackageName, string moduleName, string className, string testMethodName, string ipAddress)
    {
        // The values are fixed for the lifetime of the object, so each test needs its own template
        // instance.
        FullPackageName = fullPackageName;
        ModuleName = moduleName;
        ClassName = className;
        TestMethodName = testMethodName;
        IpAddress = ipAddress;
    }
}

#line default
