/*
 * Lists the languages a test suite can use, or Unknown.
 */
namespace BrimeTor.IntegrationTests.Base.Enums
{

    public enum TestSuiteType
    {
        Python,
        CSharp,
        Cpp,
        Unknown
    }

}
