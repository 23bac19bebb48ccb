/*
 * Shared constant strings for Python templates: a temporary variable name and tags marking
 * skipped, not-eligible and failed tests and input end.
 */
namespace BrimeTor.IntegrationTests.Base.Engines.Templates
{

    public static class PythonTemplateConstants
    {
        public const string TemporaryVariableName = "dm";
        public const string TestSkippedTag = "PYTHON_TEST_SKIPPED";
        public const string TestNotEligibleTag = "not eligible";
        public const string TestFailedTag = "PYTHON_TEST_FAILED";
        public const string EndInputTag = "PYTHON_INPUT_END";
    }

}
