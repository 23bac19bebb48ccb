namespace BrimeTor.IntegrationTests.Base.Engines.Templates
{
    /// <summary>
    /// Base class of the preprocessed T4 template; the same text collection as the run-test template.
    /// </summary>
    public class PythonRunClassTeardownTemplateBase : PythonRunTestTemplateBase
    {
    }
}
