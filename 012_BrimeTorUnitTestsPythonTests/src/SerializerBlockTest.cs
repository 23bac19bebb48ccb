using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.PythonBase;

namespace BrimeTor.UnitTests.Python.Tests
{
    using Attributes = BrimeTor.IntegrationTests.Base.Tests.AttributesAttribute;

    public class SerializerBlockTest : PythonSuiteBlockTest
    {
        /// <summary>
        /// Runs SerializerTests from serialization_tests in brimetor_core, with one interpreter
        /// started for this class.
        /// </summary>
        public PythonSuiteTestReference target = new PythonSuiteTestReference("brimetor_core", "serialization_tests", "SerializerTests", null);
        public override PythonSuiteTestReference Target { get { return target; } }
    }
}
