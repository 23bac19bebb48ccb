/*
 * Wraps the DeserializerTests class from serialization_tests in brimetor_core so the harness runs
 * it as one Python interpreter test.
 */
using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.PythonBase;

namespace BrimeTor.UnitTests.Python.Tests
{
    using Attributes = BrimeTor.IntegrationTests.Base.Tests.AttributesAttribute;

    public class DeserializerBlockTest : PythonSuiteBlockTest
    {
        public PythonSuiteTestReference target = new PythonSuiteTestReference("brimetor_core", "serialization_tests", "DeserializerTests", null);
        public override PythonSuiteTestReference Target { get { return target; } }
    }
}
